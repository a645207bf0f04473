/*
 * Picks the template for a ConferenceInfo name cell: a TextBlock bound to Name when the name is
 * non-empty, a blank template when it is null or empty, and the base result for any other item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    public class ConferenceInfoNameDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            ConferenceInfo obj = item as ConferenceInfo;
            if (obj != null)
            {
                // A template with no visual tree renders nothing, so the cell stays blank.
                if (String.IsNullOrEmpty(obj.Name)) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                var binding = new Binding { Path = new PropertyPath("Name") };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                // Sealing fixes the template so nothing can change it after it is handed out.
                template.Seal();

                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
