/*
 * Exposes two static commands for a user presence view. The drop command takes a drag-and-drop
 * event, resolves a dial number from the drop target, and hands it with the dragged object to
 * DragAndDropActiveCall. The call command builds a number from a presence entry and raises an
 * outgoing extension call through Biz.Instance.
 */
using _soldeLin.MyPhoneClient.Queue.DistinctQueueMember;
using _soldeLin.MyPhoneClient.Presence;
using System.Windows.Input;
using Telerik.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.Model;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace _soldeLin.ViewModel
{
    public class UserPresenceCommands
    {

        static private readonly ICommand _itemDropCommand = new DelegateCommand(ItemDropCommandExecute);
        static public ICommand ItemDropCommand
        {
            get { return _itemDropCommand; }
        }

        static private readonly ICommand _callCommand = new DelegateCommand(CallCommandExecute);
        static public ICommand CallCommand
        {
            get
            {
                return _callCommand;
            }

        }


        /// <summary>
        /// A presence entry yields its prefix joined to its extension, and a queue member yields
        /// its extension alone. Any other target yields an empty string, which callers treat as
        /// nothing to do.
        /// </summary>
        static string GetNumber(object dropTarget)
        {
            UserPresenceInfo info = dropTarget as UserPresenceInfo;
            if (info != null)
                return info.GetPrefix() + info.ExtensionNumber;

            IDistinctQueueMemberVM queueMemberVM = dropTarget as IDistinctQueueMemberVM;
            if (queueMemberVM != null)
                return queueMemberVM.ExtensionNumber;

            return string.Empty;
        }

        static void ItemDropCommandExecute(object parameter)
        {
            DropToCommandEventArgs dropArguments = parameter as DropToCommandEventArgs;
            if (dropArguments == null)
                return;


            string number = GetNumber(dropArguments.Destination);

            if (string.IsNullOrEmpty(number))
                return;

            // If the source is not an ActiveCallDragObject, the cast gives null, and that null is
            // still passed on.
            var activeCallDragObject = dropArguments.Source as DragAndDrop.ActiveCallDragObject;
            DragAndDropActiveCall.OnActiveCallDrop(activeCallDragObject, number);
        }

        static void CallCommandExecute(object argument)
        {
            UserPresenceInfo item = argument as UserPresenceInfo;
            if (item == null)
                return;

            // Entries marked as SIP participants place no call.
            if (item.IsSipParticipant == true)
                return;

            string number = item.GetPrefix() + item.ExtensionNumber;
            Helpers.OutgoingCallEventArgs args = new Helpers.OutgoingCallEventArgs(number, CallDestinationType.Extension, MyPhonePlugins.MakeCallOptions.None);
            Biz.Instance.OnOutgoingCallChanged(args);
        }
    }
}
