/*
 * Disposable busy lamp contract, updated from a string and by two refresh notifications.
 */
using System;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
    internal interface IJoinBusyLamps : IDisposable
    {
        void Update(string blf);
        void ParkingsUpdated();
        void ForwardingProfilesUpdated();
    }
}
