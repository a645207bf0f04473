/*
 * Keeps an in-memory map from phone number strings to display names and answers name lookups from
 * it, falling back to an optional parent lookup source and then to a caller-supplied default. The
 * map is filled and emptied from contact, extension-info and group notification objects, and every
 * read and write of it happens under one lock object. Each add method and its remove counterpart
 * walk the same number fields, so removing an object clears the keys that adding it wrote. Group
 * numbers are stored with the groups' prefix in front, and UpdateGroups applies a delta against
 * the full group list to keep those keys current.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;


namespace MyPhoneClientChannelNet.PublicAPI
{
    public class ContactDb : IContactDb, IContactSearchable
    {
        /// <summary>
        /// Next source asked when a number is not in this map; when null, the lookup chain ends and
        /// the default name is returned.
        /// </summary>
        private readonly IContactSearchable _parent;

        /// <summary>
        /// Keyed by the exact number string, so differently formatted forms of the same number are
        /// separate keys; a number shared by two sources holds whichever name was written last.
        /// </summary>
        private readonly Dictionary<string, string> contactNames = new Dictionary<string, string>();
        /// <summary>
        /// Guards contactNames, which Dictionary does not make safe for concurrent use.
        /// </summary>
        private readonly object syncObject = new object();

        public ContactDb(IContactSearchable parent)
        {
            _parent = parent;
        }

        public void Clear()
        {
            lock (syncObject)
            {
                contactNames.Clear();
            }
        }

        /// <summary>
        /// The lock is released before the parent is asked, so a slow or re-entrant parent does not
        /// block writers to this map. A null number throws from TryGetValue.
        /// </summary>
        public string LookupContactName(string number, string defaultName)
        {
            lock (syncObject)
            {
                string name;
                if (contactNames.TryGetValue(number, out name))
                {
                    return name;
                }
            }
            if (_parent == null)
            {
                return defaultName;
            }
            return _parent.LookupContactName(number, defaultName);
        }

        /// <summary>
        /// A contact with no display name is skipped entirely, so it never overwrites a name
        /// already stored for the same number.
        /// </summary>
        public void AddContact(MyPhone.Notifications.Contact c)
        {
            lock (syncObject)
            {
                string displayName = c.GetDisplayName();
                if (string.IsNullOrEmpty(displayName))
                {
                    return;
                }
                _AddNumber(c.ExtensionNumber, displayName);
                _AddNumber(c.Number, displayName);
                _AddNumber(c.AddressNumberOrData0, displayName);
                _AddNumber(c.AddressNumberOrData1, displayName);
                _AddNumber(c.AddressNumberOrData2, displayName);
                _AddNumber(c.AddressNumberOrData3, displayName);
                _AddNumber(c.AddressNumberOrData4, displayName);
                _AddNumber(c.AddressNumberOrData6, displayName);
                _AddNumber(c.AddressNumberOrData7, displayName);
                _AddNumber(c.AddressNumberOrData8, displayName);
                _AddNumber(c.AddressNumberOrData9, displayName);
            }

        }

        /// <summary>
        /// Removes by number alone, with no name check, so a number that another source also added
        /// is removed for that source as well.
        /// </summary>
        public void RemoveContact(
            MyPhone.Notifications.Contact c)
        {
            lock (syncObject)
            {
                _RemoveNumber(c.ExtensionNumber);
                _RemoveNumber(c.Number);
                _RemoveNumber(c.AddressNumberOrData0);
                _RemoveNumber(c.AddressNumberOrData1);
                _RemoveNumber(c.AddressNumberOrData2);
                _RemoveNumber(c.AddressNumberOrData3);
                _RemoveNumber(c.AddressNumberOrData4);
                _RemoveNumber(c.AddressNumberOrData6);
                _RemoveNumber(c.AddressNumberOrData7);
                _RemoveNumber(c.AddressNumberOrData8);
                _RemoveNumber(c.AddressNumberOrData9);
            }
        }

        /// <summary>
        /// Unlike AddContact, an empty display name is still stored here, and a lookup then returns
        /// it instead of the default.
        /// </summary>
        public void AddExtensionInfo(MyPhone.Notifications.ExtensionInfo ei)
        {
            lock (syncObject)
            {
                string displayName = ei.GetDisplayName();
                _AddNumber(ei.Number, displayName);
                _AddNumber(ei.MobileNumber, displayName);
            }
        }

        public void RemoveExtensionInfo(MyPhone.Notifications.ExtensionInfo ei)
        {
            lock (syncObject)
            {
                _RemoveNumber(ei.Number);
                _RemoveNumber(ei.MobileNumber);
            }
        }

        /// <summary>
        /// Each key is the prefix followed by the member's number, for example prefix "9" and
        /// extension "101" give "9101"; C# concatenation treats a null prefix as empty.
        /// </summary>
        public void AddGroups(MyPhone.Notifications.Groups groups)
        {
            lock (syncObject)
            {
                foreach (var group in groups.Items)
                {
                    foreach (var member in group.Members.Items)
                    {
                        string displayName = member.GetDisplayName();
                        _AddNumber(groups.Prefix + member.ExtensionNumber, displayName);
                        _AddNumber(groups.Prefix + member.MobileNumber, displayName);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same prefixed keys as AddGroups, so it undoes that call when given the same
        /// groups.
        /// </summary>
        public void RemoveGroups(MyPhone.Notifications.Groups groups)
        {
            lock (syncObject)
            {
                foreach (var group in groups.Items)
                {
                    foreach (var member in group.Members.Items)
                    {
                        _RemoveNumber(groups.Prefix + member.ExtensionNumber);
                        _RemoveNumber(groups.Prefix + member.MobileNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Only groups in upd that carry a member list and have a matching Id in full are
        /// processed; groups or members missing on either side are skipped without error.
        /// </summary>
        public void UpdateGroups(
            MyPhone.Notifications.Groups full,
            MyPhone.Notifications.Groups upd)
        {
            lock (syncObject)
            {
                foreach (var groupUpd in upd.Items)
                {
                    if (groupUpd.Members != null &&
                        groupUpd.Members.Items != null)
                    {
                        var group = full.Items.Find(x => x.Id.Equals(groupUpd.Id));
                        if (group != null &&
                            group.Members != null &&
                            group.Members.Items != null)
                        {
                            foreach (var gmUpd in groupUpd.Members.Items)
                            {
                                if (gmUpd.Action == MyPhone.Notifications.ActionType.Inserted ||
                                    gmUpd.Action == MyPhone.Notifications.ActionType.Updated ||
                                    gmUpd.Action == MyPhone.Notifications.ActionType.NoUpdates)
                                {
                                    // Only an update that carries a first or last name re-adds the
                                    // member; other updates leave the existing entries alone.
                                    if (gmUpd.FirstName != null || gmUpd.LastName != null)
                                    {
                                        // Names and numbers are read from the matching member in
                                        // full, not from the update entry, and keyed with
                                        // full.Prefix.
                                        var gm = group.Members.Items.Find(x => x.Id == gmUpd.Id);
                                        if (gm != null)
                                        {
                                            string displayName = gm.GetDisplayName();
                                            _AddNumber(full.Prefix + gm.ExtensionNumber, displayName);
                                            _AddNumber(full.Prefix + gm.MobileNumber, displayName);
                                        }
                                    }
                                }
                                else if (gmUpd.Action == MyPhone.Notifications.ActionType.Deleted)
                                {
                                    // The deleted member is still looked up in full, so its
                                    // numbers can be removed only if full still contains it.
                                    var gm = group.Members.Items.Find(x => x.Id == gmUpd.Id);
                                    if (gm != null)
                                    {
                                        _RemoveNumber(full.Prefix + gm.ExtensionNumber);
                                        _RemoveNumber(full.Prefix + gm.MobileNumber);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null and empty numbers are ignored; the indexer overwrites an existing key, so the last
        /// add for a number wins.
        /// </summary>
        private void _AddNumber(string number, string displayName)
        {
            if (!string.IsNullOrEmpty(number))
            {
                contactNames[number] = displayName;
            }
        }

        /// <summary>
        /// Null and empty numbers are ignored, and removing a key that is absent does nothing.
        /// </summary>
        private void _RemoveNumber(string number)
        {
            if (!string.IsNullOrEmpty(number))
            {
                contactNames.Remove(number);
            }
        }


    }

    public class ContactDbNotSet : Exception
    {
        public ContactDbNotSet() { }
        public ContactDbNotSet(string message) : base(message) { }
        public ContactDbNotSet(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Write side of the map: adds, removes and group deltas, on top of the lookup it inherits.
    /// </summary>
    public interface IContactDb : IContactSearchable
    {
        void Clear();
        void AddContact(MyPhone.Notifications.Contact c);
        void RemoveContact(MyPhone.Notifications.Contact c);
        void AddExtensionInfo(MyPhone.Notifications.ExtensionInfo ei);
        void RemoveExtensionInfo(MyPhone.Notifications.ExtensionInfo ei);
        void AddGroups(MyPhone.Notifications.Groups groups);
        void RemoveGroups(MyPhone.Notifications.Groups groups);
        void UpdateGroups(MyPhone.Notifications.Groups full, MyPhone.Notifications.Groups upd);
    }

    /// <summary>
    /// One link in a lookup chain; an implementation returns defaultName when neither it nor any
    /// source it consults knows the number.
    /// </summary>
    public interface IContactSearchable
    {
        string LookupContactName(string number, string defaultName);
    }
}
