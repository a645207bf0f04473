/*
 * Fans out channel notifications, reload requests and clear requests to the registered data
 * controllers, calling each one in registration order. ProcessNotification passes a message to
 * every controller, UpdateAll reloads each controller from App.Channel, and ClearAll clears them.
 */
using System.Collections.Generic;
using _soldeLin;
using MyPhoneClientChannelNet.Interfaces;
using ProtoBuf;

namespace _soldeLin.MyPhoneClient
{
    class DataChangedManager : IDataChangedManager
    {
        /// <summary>
        /// Duplicates are allowed, so a controller registered twice is called twice, and Remove
        /// drops only its first occurrence.
        /// </summary>
        private readonly List<Interfaces.IDataChanged> _dataControllers = new List<Interfaces.IDataChanged>();


        public void RegisterDataController(Interfaces.IDataChanged controller)
        {
            _dataControllers.Add(controller);
        }

        public bool UnregisterDataController(Interfaces.IDataChanged controller)
        {
            return _dataControllers.Remove(controller);
        }

        public void ProcessNotification(object sender, IExtensible message)
        {
            foreach (var dataController in _dataControllers)
            {
                // The sender is cast to IMyPhoneClientChannel, so a sender of another type throws
                // here; with no catch, a throw also skips the remaining controllers.
                dataController.ProcessNotification((MyPhoneClientChannelNet.PublicAPI.IMyPhoneClientChannel)sender, message);
            }
        }

        public void UpdateAll()
        {
            foreach (var dataController in _dataControllers)
            {
                // The try sits inside the loop, so a failing controller is logged and the others
                // still load.
                try
                {
                    dataController.LoadDataFromChannel(App.Channel);
                }
                catch (System.Exception ex)
                {
                    Log.Error("Error occurred when loading data");
                    Log.Exception(ex);
                }
            }
        }

        public void ClearAll()
        {
            // Here the try wraps the whole loop, so the first Clear that throws leaves the later
            // controllers uncleared.
            try
            {
                foreach (var dataController in _dataControllers)
                {
                    dataController.Clear();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error occurred when clearing data");
                Log.Exception(ex);
            }
        }
    }
}
