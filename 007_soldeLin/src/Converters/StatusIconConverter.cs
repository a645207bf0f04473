/*
 * One-way WPF converter that turns a profile status string into its status icon from the
 * application resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace _soldeLin.Converters
{
	public class StatusIconConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string status = value as string;
			if (status != null)
			{
				// The match ignores case, so "Out Of Office" becomes "out of office" and gives
				// imgProfStatusOOO.
				switch (status.ToLower())
				{
					case "available":
						return (ImageSource)Application.Current.TryFindResource("imgProfStatusAvailable");
					case "away":
						return (ImageSource)Application.Current.TryFindResource("imgProfStatusAway");
					case "out of office":
						return (ImageSource)Application.Current.TryFindResource("imgProfStatusOOO");
					case "custom 1":
						return (ImageSource)Application.Current.TryFindResource("imgProfStatusCustom1");
					case "custom 2":
						return (ImageSource)Application.Current.TryFindResource("imgProfStatusCustom2");
				}
			}
			// Null input, input that is not a string and unknown statuses all give null, which
			// shows no icon.
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Bindings that use this converter must be one-way, because converting back always
			// throws.
			throw new NotSupportedException();
		}
	}
}
