/*
 * Picks the template for an ExceptionRule hours-type cell: a TextBlock showing Hours.RuleHoursType
 * through ExceptionRuleHoursTypeConverter when that nullable value is set, a blank template when
 * it has no value, and the base result for other items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.Converters;
using MyPhone.Notifications;

namespace _soldeLin.Helpers
{
    public class ExceptionRuleHoursTypeDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = new DataTemplate();
            ExceptionRule ruleItem = item as ExceptionRule;
            if (ruleItem != null)
            {
                // A rule whose hours type has no value gets an empty template and shows nothing.
                if (!ruleItem.Hours.RuleHoursType.HasValue) return template;

                FrameworkElementFactory textFactory = new FrameworkElementFactory(typeof(TextBlock));

                // The path reaches through Hours to the nested RuleHoursType, which the converter
                // turns into display text.
                var binding = new Binding { Path = new PropertyPath("Hours.RuleHoursType"), Converter = new ExceptionRuleHoursTypeConverter() };

                textFactory.SetBinding(TextBlock.TextProperty, binding);

                template.VisualTree = textFactory;
                template.Seal();

                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
