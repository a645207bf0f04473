/*
 * Declares chat blocking per extension number; the check also takes a bridge value alongside the
 * extension.
 */
using System.Collections.Generic;

namespace _soldeLin.MyPhoneClient.Chat
{
    public interface IChatBlock
    {
        bool IsExtensionBlockedForChat(string extensionNumber, string bridge);
        void SetBlockedExtensions(IEnumerable<string> extensions);
        void Block(string extensionNumber);
        void Unblock(string extensionNumber);
    }
}
