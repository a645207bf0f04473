using System.Collections.Generic;
using System.Linq;

namespace _soldeLin.MyPhoneClient.Chat
{
    /// <summary>
    /// The extensions of the user's own phone system the user does not take chats from, kept in
    /// the profile (ChatBlockedExtensions, numbers joined by commas). Each change is saved and
    /// announced through Biz.
    /// </summary>
    public class ChatBlock : IChatBlock
    {
        private readonly AccountsData.ProfileInfoRow _profile;
        private readonly IBiz _biz;
        private readonly HashSet<string> _blocked = new HashSet<string>();

        public ChatBlock(AccountsData.ProfileInfoRow profile, IBiz biz)
        {
            _profile = profile;
            _biz = biz;
            if (profile != null && !string.IsNullOrEmpty(profile.ChatBlockedExtensions))
                _blocked.UnionWith(profile.ChatBlockedExtensions.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0));
        }

        /// <summary>
        /// Only extensions of the own phone system are blocked: the same number on a bridge is
        /// another extension.
        /// </summary>
        public bool IsExtensionBlockedForChat(string extensionNumber, string bridge)
        {
            return string.IsNullOrEmpty(bridge) && extensionNumber != null && _blocked.Contains(extensionNumber);
        }

        public void SetBlockedExtensions(IEnumerable<string> extensions)
        {
            _blocked.Clear();
            _blocked.UnionWith(extensions.Where(x => !string.IsNullOrEmpty(x)));
            Changed();
        }

        public void Block(string extensionNumber)
        {
            if (_blocked.Add(extensionNumber))
                Changed();
        }

        public void Unblock(string extensionNumber)
        {
            if (_blocked.Remove(extensionNumber))
                Changed();
        }

        private void Changed()
        {
            string blocked = string.Join(",", _blocked.OrderBy(x => x));
            if (_profile != null)
            {
                _profile.ChatBlockedExtensions = blocked;
                ProfilesInfo.Instance.SaveConfigurationFile();
            }
            _biz.OnChatBlockedExtensionsChanged(blocked);
        }
    }
}
