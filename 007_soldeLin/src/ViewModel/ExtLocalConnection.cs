/*
 * Keeps a private copy of a LocalConnection record as partial updates arrive, and derives display
 * names for its owner and its other party. Update deep-clones the first snapshot, or merges each
 * later update into a clone of the current one. It then compares old and new owner and other-party
 * fields to decide which names to recompute through ActiveCallInfo.FindContact. When FindContact
 * reports no match and a caller id exists, a background phone book query runs; if it finds a
 * contact while the caller id is unchanged, it overwrites the name and fires the constructor's
 * callback.
 */
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using System;

namespace _soldeLin.ViewModel
{
    public class ExtLocalConnection
    {
        public delegate void OnNameResolved(ExtLocalConnection elc);

        /// <summary>
        /// Invoked only from the background phone book lookups, when they replace a name. Names set
        /// directly in Update are not signalled through it.
        /// </summary>
        private OnNameResolved onNameResolved;

        public ExtLocalConnection(OnNameResolved onNameResolved)
        {
            this.onNameResolved = onNameResolved;
            this.OwnerName = null;
            this.OtherPartyName = null;
        }

        public LocalConnection lc { get; private set; }
        public string OwnerName { get; private set; }
        public string OtherPartyName { get; private set; }

        public void Update(LocalConnection lcUpdate)
        {
            bool ownerChanged;
            bool otherPartyChanged;

            if (this.lc == null)
            {
                // Cloning keeps the stored record apart from the caller's object, so later changes
                // to lcUpdate do not alter lc.
                this.lc = Serializer.DeepClone<LocalConnection>(lcUpdate);
                ownerChanged = true;
                otherPartyChanged = true;
            }
            else
            {
                // The merge runs on a clone so the old record stays intact for the comparisons
                // below. lc is replaced only after both checks.
                var updatedLc = Serializer.DeepClone<LocalConnection>(this.lc);
                JoinTool.Merge<LocalConnection>(ref updatedLc, lcUpdate);
                ownerChanged = OwnerChanged(this.lc, updatedLc);
                otherPartyChanged = OtherChanged(this.lc, updatedLc);
                this.lc = updatedLc;
            }

            if (ownerChanged)
            {
                string name;
                // The name is stored even when FindContact reports no match, so its output stands
                // until a phone book result replaces it.
                var resolved = GetOwnerName(lc, out name);
                this.OwnerName = name;
                if (!resolved)
                {
                    if (this.lc.OwnerCallerId != null)
                    {
                        ResolveOwner(this.lc.OwnerCallerId);
                    }
                }
            }

            if (otherPartyChanged)
            {
                string name;
                var resolved = GetOtherPartyName(lc, out name);
                this.OtherPartyName = name;
                if (!resolved)
                {
                    if (this.lc.OtherPartyCallerId != null)
                    {
                        ResolveOtherPartyName(this.lc.OtherPartyCallerId);
                    }
                }
            }
        }

        private bool OwnerChanged(LocalConnection prev, LocalConnection curr)
        {
            return prev.OwnerDn != curr.OwnerDn
                || prev.OwnerCallerId != curr.OwnerCallerId
                || prev.OwnerDisplayName != curr.OwnerDisplayName
                || prev.OwnerType != curr.OwnerType;
        }

        private bool OtherChanged(LocalConnection prev, LocalConnection curr)
        {
            return prev.OtherPartyDn != curr.OtherPartyDn
                || prev.OtherPartyCallerId != curr.OtherPartyCallerId
                || prev.OtherPartyDisplayName != curr.OtherPartyDisplayName
                || prev.OtherPartyType != curr.OtherPartyType;
        }

        private bool GetOwnerName(LocalConnection lc, out string ownerName)
        {
            // Without a party type FindContact cannot be called, so the raw caller id is used and
            // reported as resolved, which also skips the phone book query.
            if (!lc.OwnerType.HasValue)
            {
                ownerName = lc.OwnerCallerId;
                return true;
            }

            string name;
            var ret = ActiveCallInfo.FindContact(lc.OwnerCallerId, lc.OwnerDisplayName, lc.OwnerType.Value, lc.OwnerDn, out name);
            // When the found name differs from the caller id, the number is appended with no
            // space. For example, "Sales" with caller id "100" gives "Sales[100]", while the async
            // path writes "Sales [100]".
            if (lc.OwnerCallerId != null && !lc.OwnerCallerId.Equals(name))
            {
                name += "[" + lc.OwnerCallerId + "]";
                ownerName = name;
            }
            else
            {
                ownerName = name;
            }

            return ret;
        }

        private async void ResolveOwner(string ownerNumber)
        {
            try
            {
                var contact = await App.GetServices().GetPhoneBookService().FetchBestContactByNumber(ownerNumber);
                // The caller id is checked again after the await because a later Update may have
                // changed the owner. A stale result is then dropped instead of overwriting the
                // newer name.
                if (contact != null && lc.OwnerCallerId == ownerNumber)
                {
                    this.OwnerName = contact.FullNameOrCompany + " [" + ownerNumber + "]";
                    this.onNameResolved(this);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; as async void, this method returns no task that Update
                // could observe.
                Log.Error("Failed to resolve lc-owner with number '" + ownerNumber + "' - " + ex.Message);
            }
        }

        /// <summary>
        /// Same rules as GetOwnerName, applied to the other-party fields.
        /// </summary>
        private bool GetOtherPartyName(LocalConnection lc, out string otherPartyName)
        {
            if (!lc.OtherPartyType.HasValue)
            {
                otherPartyName = lc.OtherPartyCallerId;
                return true;
            }

            string name;
            var ret = ActiveCallInfo.FindContact(lc.OtherPartyCallerId, lc.OtherPartyDisplayName, lc.OtherPartyType.Value, lc.OtherPartyDn, out name);
            if (lc.OtherPartyCallerId != null && !lc.OtherPartyCallerId.Equals(name))
            {
                name += "[" + lc.OtherPartyCallerId + "]";
                otherPartyName = name;
            }
            else
            {
                otherPartyName = name;
            }

            return ret;
        }

        private async void ResolveOtherPartyName(string otherPartyNumber)
        {
            try
            {
                var contact = await App.GetServices().GetPhoneBookService().FetchBestContactByNumber(otherPartyNumber);
                // Same staleness check as ResolveOwner, against the other party's current caller
                // id.
                if (contact != null && lc.OtherPartyCallerId == otherPartyNumber)
                {
                    this.OtherPartyName = contact.FullNameOrCompany + " [" + otherPartyNumber + "]";
                    this.onNameResolved(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to resolve lc-otherParty with number '" + otherPartyNumber + "' - " + ex.Message);
            }
        }
    }
}
