/*
 * Turns a stored semicolon-separated profile string of "id" or "id,flag" entries into an ordered
 * list of checked items. Entries named in the string come first, in their stored order, followed
 * by the default items the string did not name. The constructor takes the default items and
 * indexes their display names. The set of allowed ids is built once, on the first parse, from the
 * defaults and a supported-id array, and later parses on the same instance reuse it.
 * GetEnabledItemList turns such a list back into the enabled ids.
 */
using _soldeLin.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _soldeLin
{
    public class CheckedListFuncs
    {
        Dictionary<string, string> _itemIdToName;
        /// <summary>
        /// Filled lazily by _GetAllCodecIds; once set, the supportedCodecs argument of later calls
        /// is ignored.
        /// </summary>
        HashSet<string> _allCodecIds;
        CheckedItem[] _defaultItems;

        public List<CheckedItem> GetItemsFromProfile(string itemsCodecStr, string[] supportedCodecs, bool onlySupported)
        {
            string codecStr = itemsCodecStr.Trim();

            string[] itemList = new string[0];
            if (codecStr.Length > 0)
            {
                itemList = codecStr.Split(';');
                // A list whose first entry is exactly "PCMU", with no rate or channel suffix, is
                // dropped whole, so only defaults are returned.
                if ((itemList.Length > 0) && (itemList[0] == "PCMU"))
                {
                    itemList = new string[0];
                }
            }

            List<CheckedItem> res = new List<CheckedItem>();
            HashSet<string> codecIds = new HashSet<string>();
            HashSet<string> allCodecIds = _GetAllCodecIds(supportedCodecs);
            foreach (string curItem in itemList)
            {
                if (!string.IsNullOrEmpty(curItem))
                {
                    string[] curItemParts = curItem.Split(',');
                    if (curItemParts.Length <= 2)   // Item expression is something like PCMU or PCMU,true
                    {
                        string codecId = curItemParts[0];
                        if (allCodecIds.Contains(codecId))  // If this is a supported codec
                        {
                            bool enabled = true;
                            if (curItemParts.Length >= 2)
                                bool.TryParse(curItemParts[1], out enabled);

                            res.Add(new CheckedItem(codecId, GetItemName(codecId), enabled));
                            codecIds.Add(codecId);
                        }
                    }
                }
            }

            // Example: with supported {PCMU/8000/1, G729/8000/1} and the string
            // "PCMU/8000/1,false;opus/48000/2", PCMU is added disabled and opus is skipped as
            // unsupported; G729 is then appended, enabled, from the defaults.
            res.AddRange(from PriorityItem in _defaultItems
                         where ((!codecIds.Contains(PriorityItem.Id)) && ((!onlySupported) || (allCodecIds.Contains(PriorityItem.Id))))
                         select new CheckedItem(PriorityItem.Id, PriorityItem.Name, PriorityItem.Enabled));

            return res;
        }
        public string GetItemName(string codecId)
        {
            string codecName;
            if (_itemIdToName.TryGetValue(codecId, out codecName))
            {
                return codecName;
            }
            // Unknown ids fall back to the id itself as the display name.
            return codecId;
        }
        Dictionary<string, string> _InitItemIdToName()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            foreach (CheckedItem item in _defaultItems)
            {
                // A later default with the same id overwrites the earlier name.
                res[item.Id] = item.Name;
            }
            return res;
        }
        HashSet<string> _GetAllCodecIds(string[] supportedCodecsArray)
        {
            Biz.Instance.EnsureRunningInUiThread();
            
            if (_allCodecIds == null)
            {
                if (supportedCodecsArray != null)
                {
                    HashSet<string> supportedCodecsHash = new HashSet<string>(supportedCodecsArray);
                    _allCodecIds = new HashSet<string>();
                    foreach (CheckedItem curCodec in _defaultItems)
                    {
                        if (supportedCodecsHash.Contains(curCodec.Id))
                        {
                            _allCodecIds.Add(curCodec.Id);
                        }
                    }
                }
                else
                {
                    // A null supported array means every default id is allowed.
                    _allCodecIds = new HashSet<string>(from x in _defaultItems select x.Id );
                }
            }

            return _allCodecIds;
        }
        public static string[] GetEnabledItemList(List<CheckedItem> codecInfos)
        {
            return (from codecInfo in codecInfos
                    where codecInfo.Enabled
                    select codecInfo.Id).ToArray();
        }
        public CheckedListFuncs(CheckedItem[] DefaultItems)
        {
            _defaultItems = DefaultItems;
            _itemIdToName = _InitItemIdToName();
        }
    }
}
