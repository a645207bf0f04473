/*
 * Merges one protobuf message into another through reflection, following the message's Action. A
 * full update replaces the target with a deep clone. An update copies each ProtoMember property
 * across, recursing into nested messages and merging lists of messages with an Id entry by entry.
 * The private helpers read the public Action and Id properties by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using MyPhone.Notifications;
using System.Reflection;
using ProtoBuf;


namespace MyPhoneClientChannelNet.PublicAPI
{
    public static class JoinTool
    {
        /// <summary>
        /// A message type with no public Action property counts as FullUpdate, so nested messages
        /// without one are always replaced whole.
        /// </summary>
        static ActionType Action(this IExtensible obj)
        {
            PropertyInfo action = obj.GetType().GetProperty("Action", BindingFlags.Instance | BindingFlags.Public);
            if (action == null)
                return ActionType.FullUpdate;
            return (ActionType)action.GetValue(obj, null);
        }

        /// <summary>
        /// Only checks that a public Id property exists. Id() then casts its value to int.
        /// </summary>
        static bool HasId(this IExtensible obj)
        {
            return obj.GetType().GetProperty("Id", BindingFlags.Instance | BindingFlags.Public) != null;
        }

        static int Id(this IExtensible obj)
        {
            return (int)obj.GetType().GetProperty("Id", BindingFlags.Instance | BindingFlags.Public).GetValue(obj, null);
        }

        /// <summary>
        /// The ref is needed because a full update swaps in a new object. Callers must keep the
        /// returned reference and cannot rely on the old one. Actions other than FullUpdate and
        /// Updated leave my untouched.
        /// </summary>
        public static void Merge<T>(ref T my, T with) where T : class, IExtensible
        {
            if (Action(with) == ActionType.FullUpdate)
            {
                my = Serializer.DeepClone(with);
            }
            else if (Action(with) == ActionType.Updated)
            {
                // Walks the runtime type of the update. Only properties marked ProtoMember take
                // part, and Action and Id are skipped by their member name, so the target keeps
                // its own identity.
                foreach (PropertyInfo p in with.GetType().GetProperties())
                {
                    ProtoMemberAttribute attr = p.GetCustomAttributes(typeof(ProtoMemberAttribute), true).FirstOrDefault() as ProtoMemberAttribute;
                    if (attr != null)
                    {
                        if (!attr.Name.Equals("Action") && !attr.Name.Equals("Id"))
                        {
                            object value = p.GetValue(with, null);
                            object old = p.GetValue(my, null);
                            // A null in the update means the field was not sent, so the old value
                            // stays. A partial update therefore cannot clear a field.
                            if (value != null)
                            {
                                // Nested message: a deep clone fills an empty slot. Otherwise the
                                // nested message is merged recursively and then written back,
                                // because a full nested update may have replaced o.
                                if (value is IExtensible)
                                {
                                    if (old == null)
                                        p.SetValue(my, Serializer.DeepClone(value), null);
                                    else
                                    {
                                        IExtensible o = (IExtensible)old;
                                        Merge(ref o, (IExtensible)value);
                                        p.SetValue(my, o, null);
                                    }
                                }
                                else if (value is IList)
                                {
                                    IList list = (IList)value;
                                    // An empty list in the update leaves the old list as it is.
                                    if (list.Count != 0)
                                    {
                                        // Only the first element decides the mode. Lists of
                                        // messages with an Id are merged by Id, and all other
                                        // lists are copied over whole.
                                        if (list[0] is IExtensible && HasId(list[0] as IExtensible))
                                        {
                                            // Indexes the old items by Id. Example: old Ids {1,2},
                                            // with updates 2 Updated, 3 FullUpdate and 1 Deleted,
                                            // gives the merged 2 plus a clone of 3.
                                            Dictionary<int, IExtensible> dictionary = new Dictionary<int, IExtensible>();
                                            foreach (var o in (IList)old)
                                                dictionary[Id(o as IExtensible)] = o as IExtensible;

                                            foreach (object item in list)
                                            {
                                                if (!(item is IExtensible))
                                                    throw new InvalidOperationException("type " + item.GetType() + " is not supported");

                                                IExtensible extItem = item as IExtensible;
                                                int id = Id(extItem);
                                                IExtensible old_item;
                                                dictionary.TryGetValue(id, out old_item);
                                                ActionType action = Action(extItem);
                                                // Any action whose enum value lies from FullUpdate
                                                // to Updated adds or merges the item. Deleted
                                                // removes it, and other actions are ignored.
                                                if (action >= ActionType.FullUpdate && action <= ActionType.Updated)
                                                {
                                                    if (old_item == null)
                                                        dictionary[id] = Serializer.DeepClone(extItem);
                                                    else
                                                    {
                                                        Merge(ref old_item, extItem);
                                                        dictionary[id] = old_item;
                                                    }
                                                }
                                                else if (action == ActionType.Deleted)
                                                {
                                                    dictionary.Remove(id);
                                                }
                                            }
                                            ((IList)old).Clear();
                                            // The existing list object is cleared and refilled in
                                            // place, so the reference held by my stays the same.
                                            foreach (IExtensible v in dictionary.Values)
                                                ((IList)old).Add(v);
                                        }
                                        else
                                        {
                                            // For lists of values, or of messages without an Id,
                                            // the existing list receives a copy of the update's
                                            // elements in their order.
                                            IList dest = old as IList;
                                            dest.Clear();
                                            foreach (var val in list)
                                                dest.Add(val);
                                        }
                                    }
                                }
                                else
                                    p.SetValue(my, value, null);
                            }
                        }
                    }
                }
            }
        }
    }
}
