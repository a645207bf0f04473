/*
 * Contract for a chat message window whose contents can be cleared.
 */
namespace _soldeLin.Interfaces
{
    public interface IChatMessageWindow
    {
        void Clear();
    }
}
