/*
 * Group chat message window contract exposing only a Clear method.
 */
namespace _soldeLin.Interfaces
{
    public interface IGroupChatMessageWindow
    {
        void Clear();
    }
}
