/*
 * Picks the template for an ExceptionRule caller-ID cell: a TextBlock bound to CallerId when it
 * has text, a blank template when it is null or empty, and the base result for anything else.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MyPhone.Notifications;

namespace _soldeLin.Helpers
{
    public class ExceptionCallerIdDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            ExceptionRule ruleItem = item as ExceptionRule;
            if (ruleItem != null)
            {
                // Returning the empty template leaves the cell blank instead of showing an empty
                // TextBlock.
                if (String.IsNullOrEmpty(ruleItem.CallerId)) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                var binding = new Binding { Path = new PropertyPath("CallerId") };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                template.Seal();

                return template;
            }
            // The base selector returns null for null or non-ExceptionRule items.
            return base.SelectTemplate(item, container);
        }
    }
}
