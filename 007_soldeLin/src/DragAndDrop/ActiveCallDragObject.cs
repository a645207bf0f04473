/*
 * Holds an active call's info together with a transfer type in one object.
 */
using _soldeLin.ViewModel;

namespace _soldeLin.DragAndDrop
{
    class ActiveCallDragObject
    {
        public IActiveCallInfo ActiveCallInfo { get; set; }
        public TransferType TransferType { get; set; }
    }
}
