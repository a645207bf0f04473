/*
 * Declares an internal contract for items exposing a GroupBridgeKey.
 */
namespace _soldeLin.ViewModel
{
    interface IGroupItem
    {
        GroupBridgeKey GroupKey { get; }
    }
}
