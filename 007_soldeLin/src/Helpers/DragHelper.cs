using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.DragDrop;
using GiveFeedbackEventArgs = Telerik.Windows.DragDrop.GiveFeedbackEventArgs;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Starts a drag of a row item with the item shown under the pointer through the given
    /// template, and gives the dragged item back to the drop handlers.
    /// </summary>
    public static class DragHelper
    {
        private const string DataFormat = "_soldeLin.DragData";

        public static void OnDragInitialize(object data, DataTemplate template, DragInitializeEventArgs args)
        {
            var dataObject = new DataObject();
            dataObject.SetData(DataFormat, data);
            args.Data = dataObject;
            args.DragVisual = new ContentControl { Content = data, ContentTemplate = template };
            args.AllowedEffects = DragDropEffects.All;
            args.Handled = true;
        }

        public static void OnGiveFeedback(object sender, GiveFeedbackEventArgs args)
        {
            // The drag visual shows what is dragged, so the plain arrow stays as the cursor.
            args.SetCursor(Cursors.Arrow);
            args.Handled = true;
        }

        /// <summary>
        /// The item handed to OnDragInitialize, from the drop's data object; null for a drag that
        /// did not start here.
        /// </summary>
        public static object GetData(object data)
        {
            var dataObject = data as IDataObject;
            if (dataObject == null)
                return data;
            return dataObject.GetDataPresent(DataFormat) ? dataObject.GetData(DataFormat) : null;
        }
    }
}
