// Stand-in for the third-party WPF control library that can't be had here: the routed event
// arguments and handler its controls raise (menu clicks, context menu opening).
using System.Windows;

namespace Telerik.Windows
{
	public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);

	public class RadRoutedEventArgs : RoutedEventArgs
	{
		public RadRoutedEventArgs()
		{
		}

		public RadRoutedEventArgs(RoutedEvent routedEvent)
			: base(routedEvent)
		{
		}

		public RadRoutedEventArgs(RoutedEvent routedEvent, object source)
			: base(routedEvent, source)
		{
		}

		protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
		{
			var handler = genericHandler as RadRoutedEventHandler;
			if (handler != null)
				handler(genericTarget, this);
			else
				base.InvokeEventHandler(genericHandler, genericTarget);
		}
	}
}
