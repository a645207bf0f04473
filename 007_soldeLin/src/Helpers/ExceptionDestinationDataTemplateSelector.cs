/*
 * Picks the template for an ExceptionRule destination cell: when Destination is set, a TextBlock
 * whose text comes from Destination through ExceptionRuleDestinationConverter; when it is null, a
 * blank template; for other items, the base result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.Converters;
using MyPhone.Notifications;

namespace _soldeLin.Helpers
{
    public class ExceptionDestinationDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            ExceptionRule ruleItem = item as ExceptionRule;
            if (ruleItem != null)
            {
                // Only null is tested here, so any non-null destination goes through the
                // converter.
                if (ruleItem.Destination == null) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                // The converter turns the Destination object into the text the TextBlock shows.
                var binding = new Binding { Path = new PropertyPath("Destination"), Converter = new ExceptionRuleDestinationConverter() };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                template.Seal();

                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
