/*
 * Event data that carries one slot number, set in the constructor and read-only to outside code.
 */
using System;
using System.Windows;
using ProtoBuf;
using System.Windows.Threading;

namespace _soldeLin.Helpers
{
    public class TunnelStatusChangedEventArgs : EventArgs
    {
        public TunnelStatusChangedEventArgs(int slot)
        {
            SlotNumber = slot;
        }
        public int SlotNumber { get; private set; }
    }
}
