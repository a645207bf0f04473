using _soldeLin.DragAndDrop;
using _soldeLin.MyPhoneClient.ActiveCalls;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// An active call dropped on a queue, a presence entry or a queue member is transferred to
    /// that number: attended or blind as the drag says, a dragged call row by the user's default
    /// (behaviour settings, "Blind" or "Attended").
    /// </summary>
    internal static class DragAndDropActiveCall
    {
        public static void OnActiveCallDrop(Telerik.Windows.DragDrop.DragEventArgs args, string number)
        {
            var data = DragHelper.GetData(args.Data);
            var dragObject = data as ActiveCallDragObject;
            var callInfo = data as IActiveCallInfo;
            if (dragObject == null && callInfo != null)
                dragObject = new ActiveCallDragObject { ActiveCallInfo = callInfo, TransferType = DefaultTransferType };
            if (dragObject == null)
                return;

            OnActiveCallDrop(dragObject, number);
            args.Handled = true;
        }

        public static void OnActiveCallDrop(ActiveCallDragObject dragObject, string number)
        {
            if (dragObject == null || dragObject.ActiveCallInfo == null || string.IsNullOrEmpty(number))
                return;

            if (dragObject.TransferType == TransferType.Attended)
                ActiveCallFuncs.MakeAttendedTransfer(dragObject.ActiveCallInfo, number);
            else
                ActiveCallFuncs.MakeBlindTransfer(dragObject.ActiveCallInfo, number);
        }

        private static TransferType DefaultTransferType
        {
            get
            {
                return ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.DefaultDragAndDropTransferType == TransferType.Attended.ToString()
                    ? TransferType.Attended
                    : TransferType.Blind;
            }
        }
    }
}
