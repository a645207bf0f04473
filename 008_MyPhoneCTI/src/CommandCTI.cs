/*
 * Keeps one CTIDev per registration id, built from registration notifications and a shared device
 * definitions document. Initialize should run first, because each device reads the document when
 * it is first created. After that, a full update creates the device if needed and reports it
 * through OnDeviceUpdate, and a delete drops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MyPhone.Notifications;

namespace MyPhoneCTI 
{
    public class CommandCTI
    {
        // Device definitions document loaded from the definitions file
        private XmlDocument _defs_doc;

        public void Initialize(string defs_xml)
        {
            if (!string.IsNullOrEmpty(defs_xml))
            {
                try
                {
                    _defs_doc = new XmlDocument();
                    // With no resolver, external DTDs or entities named in the file are not
                    // fetched.
                    _defs_doc.XmlResolver = null;
                    _defs_doc.Load(defs_xml);
                }
                catch (Exception)
                {
                    // If the file fails to load, no document is kept, so devices created later get
                    // null definitions and their Init returns false.
                    _defs_doc = null;
                }
            }
        }
        public void OnRegistrationUpdate(MyPhone.Notifications.Registration reg)
        {
            ActionType? action = reg.Action;
            if (!action.HasValue)
                return;

            if (action.Value == ActionType.FullUpdate)
            {
                // Only the first full update for an id builds a device; later ones reuse it and
                // report the same device again.
                if (!_devices.ContainsKey(reg.Id.Value))
                    _devices.Add(reg.Id.Value, new CTIDev());

                CTIDev dev = _devices[reg.Id.Value];
                dev.Update(reg, _defs_doc);
                if (OnDeviceUpdate != null)
                    OnDeviceUpdate(dev.Device);
            }
            else if (action.Value == ActionType.Deleted)
            {
                CTIDev dev = null;
                if (_devices.TryGetValue(reg.Id.Value, out dev))
                {
                    dev.OnAccessTerminated();
                    _devices.Remove(reg.Id.Value);
                }
            }
        }

        // Event to inform users about Phone device changes
        public event CTIDeviceNotify OnDeviceUpdate;

        private Dictionary<int, CTIDev> _devices = new Dictionary<int, CTIDev>();
    }
}//namespace
