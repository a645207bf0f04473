/*
 * Declares a disposable view model of local extensions. LoadExtensions takes a full ExtensionInfo
 * list, and RefreshExtensions takes a channel message together with the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MyPhone.Notifications;
using ProtoBuf;

namespace _soldeLin.ViewModel
{
    public interface IExtensionsVM : IDisposable
    {
        ObservableCollection<ILocalExtensionInfo> AllLocalExtensions { get; }
        string ConferenceGatewayNumber { get; }
        void LoadExtensions(IList<ExtensionInfo> allExts);
        void RefreshExtensions(IExtensible message, IList<ExtensionInfo> allExts);
    }
}
