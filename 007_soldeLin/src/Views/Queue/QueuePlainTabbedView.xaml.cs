/*
 * Tabbed queue control whose grid accepts dropped active calls and passes each to the
 * drag-and-drop helper with the target queue's number.
 */
using System.Windows;
using System.Windows.Controls;
using _soldeLin.DragAndDrop;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Queue;

namespace _soldeLin.Views.Queue
{
	public partial class QueuePlainTabbedView : UserControl
	{
		public QueuePlainTabbedView()
		{
			InitializeComponent();
		}

		private void Grid_Drop(object sender, DragEventArgs args)
		{
			var self = sender as FrameworkElement;
			if (self == null)
			{
				return;
			}
			var queue = self.DataContext as IQueueInfo;
			if (queue == null)
			{
				return;
			}

			// Drops that carry no active call are ignored and left unhandled, so other handlers
			// can still process them.
			var activecall = DragHelper.GetData(args.Data) as ActiveCallDragObject;
			if (activecall == null)
				return;

			DragAndDropActiveCall.OnActiveCallDrop(activecall, queue.Number);
			args.Handled = true;
		}

	}
}
