/*
 * Translates a numeric parameter id into localized text for WPF bindings. It maps the id to a
 * resource key through a fixed table, then looks that key up in the application resources.
 * Whenever a step fails, the original value is passed through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows;

namespace _soldeLin.Converters
{
    internal class ResourceConverter : IValueConverter
    {
        /// <summary>
        /// Ids run from 0 to 9 and then from 1024 to 1030; each maps to one resource key, and an id
        /// outside the table has no text.
        /// </summary>
        private static readonly Dictionary<int, string> ParamNames = 
                                   new Dictionary<int, string>() 
                                   {
                                      {0, "CamBrightness"},
                                      {1, "CamContrast"},
                                      {2, "CamHue"},
                                      {3, "CamSaturation"},
                                      {4, "CamSharpness"},
                                      {5, "CamGamma"},
                                      {6, "CamColorEnable"},
                                      {7, "CamWhiteBalance"},
                                      {8, "CamBacklightComp"},
                                      {9, "CamGain"},
                                      {1024, "CamPan"},
                                      {1025, "CamTilt"},
                                      {1026, "CamRoll"},
                                      {1027, "CamZoom"},
                                      {1028, "CamExposure"},
                                      {1029, "CamIris"},
                                      {1030, "CamFocus"}
                                   };

        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var app = Application.Current;
                // First throws when no key matches, and the unboxing cast throws for null or for a
                // value that is not a boxed int; both cases land in the catch. For example, 1027
                // yields the CamZoom resource and 10 returns 10. A missing resource also falls
                // back to the value.
                var pair = ParamNames.First(x => x.Key == (int)value);
                return app.TryFindResource(pair.Value) ?? value;
            }
            catch (Exception)
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
