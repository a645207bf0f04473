/*
 * Turns enum values into display strings for the WPF UI. A field's DescriptionAttribute text, or
 * the value's name when that text is absent or empty, is used as a key into the current
 * application's resources, and the resource's text wins when one is found.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace _soldeLin.Converters
{
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type) : base(type) { }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                {
                    // Looks up the enum member by the value's name. A value with no named member,
                    // such as an undefined number that prints as digits, gives null here and falls
                    // through to the empty string below.
                    var fieldInfo = value.GetType().GetField(value.ToString());
                    if (fieldInfo != null)
                    {
                        var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        var description = (attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description)) ? attributes[0].Description : value.ToString();
                        var res = System.Windows.Application.Current.TryFindResource(description);
                        if (res != null)
                        {
                            return res.ToString();
                        }
                        else
                        {
                            return description;
                        }
                    }
                }
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
