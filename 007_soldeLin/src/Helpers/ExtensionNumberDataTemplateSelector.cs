/*
 * Picks the template for a UserPresenceInfo extension cell: a TextBlock bound to ExtensionNumber
 * when it is non-empty, a blank template when it is null or empty, and the base selector's result
 * for any other item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    public class ExtensionNumberDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            UserPresenceInfo obj = item as UserPresenceInfo;
            if (obj != null)
            {
                // The empty template has no visual tree, so a user without an extension number
                // shows a blank cell.
                if (String.IsNullOrEmpty(obj.ExtensionNumber)) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                var binding = new Binding { Path = new PropertyPath("ExtensionNumber") };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                template.Seal();

                return template;
            }
            // Null or other item types fall through to the base selector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
