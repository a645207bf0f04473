using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls.Primitives;
using _soldeLin.ExtendedControls;
using _soldeLin.ViewModel;
using System.Windows.Threading;
using _soldeLin.AppWindows;
using Biz = _soldeLin.Biz;
using Log = _soldeLin.Log;
using _soldeLin.Helpers;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using MyPhoneClientChannelNet;
using MyPhoneClientChannelNet.Interfaces;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhoneCTI;

namespace _soldeLin
{
    /// <summary>
    /// The program. Start: the configuration, the main window, the voice engine with one line per
    /// active profile, auto-provisioning when no profile is active, the plug-ins (Plugins folder
    /// beside the program); on exit the plug-ins are unloaded, the engine released and the
    /// configuration saved.
    /// </summary>
    public partial class App : Application
    {
        private static readonly Services.Services _services = new Services.Services(null);
        private static bool _resumedFromSuspend;

        /// <summary>
        /// The contact, phone book and chat services; they talk over the channel once one is set.
        /// </summary>
        public static Services.Services GetServices()
        {
            return _services;
        }

        /// <summary>
        /// The services follow the channel.
        /// </summary>
        static partial void ChannelChanged(IMyPhoneClientChannel channel)
        {
            _services.SetChannel(channel);
        }

        public static MainWindow GetMainWindow()
        {
            return (MainWindow)Current.MainWindow;
        }

        public static void ActivateMainWindow()
        {
            var window = GetMainWindow();
            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;
            window.Show();
            window.Activate();
        }

        /// <summary>
        /// Called when a window is activated: after the computer resumed from sleep the engine is
        /// started again, so the lines register anew.
        /// </summary>
        public static void CheckSuspendedMode()
        {
            if (!_resumedFromSuspend)
                return;
            _resumedFromSuspend = false;
            Log.Info("Resumed from suspend");
            Biz.Instance.Reinit();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0 && File.Exists(e.Args[0]))
                EmailProvisioningFile = e.Args[0];
            // a second start hands its file to the running program and ends (Exit would save the
            // configuration not read yet)
            if (EmailProvisioningFile != null && EmailProvisioningProxy.HandOver(Path.GetFullPath(EmailProvisioningFile)))
                Environment.Exit(0);

            ProfilesInfo.Instance.InitializeXmlConfiguration();
            var settings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            if (settings.OverrideDefaultLanguage && !string.IsNullOrEmpty(settings.PreferredLanguage))
                CurrentCulture = new CultureInfo(settings.PreferredLanguage);

            CTICommand = new CommandCTI();
            CTICommand.Initialize(Path.Combine(AssemblyDirectory, "CTIDevices.xml"));
            CTICommand.OnDeviceUpdate += device => PhysicalPhoneDevice = device;
            SystemEvents.PowerModeChanged += (s, args) =>
            {
                if (args.Mode == PowerModes.Resume)
                    _resumedFromSuspend = true;
            };

            var mainWindow = new MainWindow();
            MainWindow = mainWindow;
            mainWindow.Show();

            Biz.Instance.Initialize();
            if (Biz.Instance.GetActiveProfile() == null)
            {
                Biz.Instance.StartAutoProvisioning();
                if (ProfilesInfo.Instance.Accounts.ProfileInfo.Count == 0)
                    _soldeLin.MainWindow.ShowWindow<Accounts>();
            }
            if (IsPresenceWindowRequired)
                _soldeLin.MainWindow.ShowWindow<SwitchboardWindow>();

            PluginLoader.LoadPlugins(Path.Combine(AssemblyDirectory, "Plugins"));
            CallTriggerService.Start();
            EmailProvisioningProxy.Start();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            CallTriggerService.Stop();
            EmailProvisioningProxy.Stop();
            PluginLoader.UnloadPlugins();
            Biz.Instance.FreeSIPResources();
            ProfilesInfo.Instance.SaveConfigurationFile();
        }
    }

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
