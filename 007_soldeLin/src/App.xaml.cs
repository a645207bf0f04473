using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using _soldeLin.ExtendedControls;
using Telerik.Windows.Controls.SlideView;
using _soldeLin.PopUps;
using _soldeLin.Views.Dialer;
using _soldeLin.ViewModel;
using System.Windows.Threading;
using _soldeLin.AppWindows;
using Biz = _soldeLin.AppBusinessLogic.Logic.Biz;
using Log = _soldeLin.AppBusinessLogic.Logic.Log;
using _soldeLin.Helpers;
using _soldeLin.AppStartup;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using MyPhone.Golden;
using MyPhoneClientChannelNet;
using MyPhoneClientChannelNet.Interfaces;
using _soldeLin.BackgroundProcesses;
using MyPhoneCRMIntegration;
using MyPhoneCTI;
using JabraTelephonyAPI;
using Telerik.Windows.Controls.Docking.Floating;
using Telerik.Windows.Controls.Docking.Primitives;
using MyPhone.License;

namespace _soldeLin
{
    public class TunnelCallBack : EvriLix.Callback
    {
        public void onState(int bridgeId, int status)
        {            
            // The tunnel callback can arrive off the UI thread, so the state is queued onto the
            // WPF dispatcher before it reaches Biz. BeginInvoke returns at once, so the callback
            // never waits on the UI.
            Application.Current.Dispatcher.BeginInvoke(
               new Action(() =>
               {
                   Biz.Instance.OnTunnelState(bridgeId, status);
               }));
        }
    }
}
