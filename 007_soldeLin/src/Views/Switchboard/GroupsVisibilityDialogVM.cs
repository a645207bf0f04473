/*
 * Lets the user switch contact groups on or off, bridge by bridge, working on copies. Each group's
 * enabled flag is captured when the dialog model is built. Apply walks every bridge stub, then
 * each of its group stubs, and writes back only the flags that changed. The local bridge is listed
 * first.
 */
using System.Collections.ObjectModel;
using _soldeLin.ViewModel;


namespace _soldeLin.Views.Switchboard
{
    public class GroupsVisibilityDialogVM
    {
        public string HiddenGroupsString = "";

        public GroupsVisibilityDialogVM(IGroupsInfoVM instance)
        {
            RemoteGroupInfo = new ObservableCollection<BridgeStub>();
            foreach (var b in instance.Bridges)
            {
                // A null BridgeNumber marks the local bridge. If there were several, each would go
                // to index 0, so the last one found would end up first.
                if (b.BridgeNumber == null)
                {
                    // local bridge inserted as the first element of collection
                    RemoteGroupInfo.Insert(0, new BridgeStub(b));
                }
                else
                    RemoteGroupInfo.Add(new BridgeStub(b));
            }
        }

        public ObservableCollection<BridgeStub> RemoteGroupInfo { get; private set; }


        /// <summary>
        /// Nothing reaches the real groups until Apply; discarding the dialog leaves them
        /// untouched.
        /// </summary>
        public void Apply()
        {
            foreach (var  bridge in RemoteGroupInfo)
            {
                bridge.Apply();;
            }
        }
        public class GroupStub
        {
            private readonly IContactGroup _gr;


            public GroupStub(IContactGroup gr)
            {
                _gr = gr;
                // A snapshot taken here, so later changes to the group are not seen by the stub.
                IsEnabled = gr.IsEnabled;
            }

            public bool IsEnabled { get; set; }

            public GroupBridgeKey GroupKey { get { return _gr.GroupKey; } }
            public void Apply()
            {
                // Unchanged groups are not assigned to at all, and repeated Apply calls write only
                // real differences.
                if (IsEnabled != _gr.IsEnabled)
                {
                    _gr.IsEnabled = IsEnabled;
                }
            }
        }

        public class BridgeStub
        {
            private readonly IBridge _bridge;
            private readonly ObservableCollection<GroupStub> _groups = new ObservableCollection<GroupStub>();

            public BridgeStub(IBridge bridge)
            {
                _bridge = bridge;
                foreach (var gr in bridge.Groups)
                {
                    _groups.Add(new GroupStub(gr));
                }
            }

            public string RemoteBridgeName
            {
                get { return _bridge.RemoteBridgeName; }
            }

            public ObservableCollection<GroupStub> Groups
            {
                get { return _groups; }
            }


            public void Apply()
            {
                foreach (var group in Groups)
                {
                   group.Apply();
                }
            }
        }

    }
}
