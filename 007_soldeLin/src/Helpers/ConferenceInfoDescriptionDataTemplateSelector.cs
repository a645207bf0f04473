/*
 * Picks the template for a ConferenceInfo cell: a TextBlock bound to its Description when that
 * text is non-empty, otherwise a blank template, while other items go to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    public class ConferenceInfoDescriptionDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            ConferenceInfo obj = item as ConferenceInfo;
            if (obj != null)
            {
                // An empty DataTemplate has no visual tree, so a missing description shows nothing
                // at all.
                if (String.IsNullOrEmpty(obj.Description)) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                var binding = new Binding { Path = new PropertyPath("Description") };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                template.Seal();

                return template;
            }
            // Null or non-ConferenceInfo items fall back to the base selector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
