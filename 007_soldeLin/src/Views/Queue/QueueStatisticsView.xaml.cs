/*
 * Code-behind that only loads the control's XAML; holds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.Views.Queue
{
	public partial class QueueStatisticsView : UserControl
	{
		public QueueStatisticsView()
		{
			InitializeComponent();
		}
	}
}
