using System;
using System.Windows.Forms;

namespace CRMPluginUtils
{
    public partial class PluginConfigurationPartControl : UserControl
    {
        /// <summary>
        /// Signature of the Changed event; handlers get no details about what changed.
        /// </summary>
        public delegate void ChangedHandler();

        public event ChangedHandler Changed;

        /// <summary>
        /// While false, notifyControlChanged raises nothing.
        /// </summary>
        private bool notificationsEnabled = true;

        public PluginConfigurationPartControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function has to be overriden in child classes.
        /// It should load the plugin settings and display them.
        /// </summary>
        public virtual void LoadConfiguration()
        {
            throw new NotImplementedException("LoadConfiguration is not implemented");
        }

        /// <summary>
        /// This function has to be overriden in child classes.
        /// It should save the plugin settings.
        /// </summary>
        public virtual void Save()
        {
            throw new NotImplementedException("Save is not implemented");
        }

        /// <summary>
        /// Raises Changed only when notifications are enabled and at least one handler is attached.
        /// </summary>
        protected void notifyControlChanged()
        {
            if (notificationsEnabled && Changed != null)
                Changed();
        }

        /// <summary>
        /// Call before filling controls from code so those updates do not raise Changed, then call
        /// enableNotifications.
        /// </summary>
        protected void disableNotifications()
        {
            notificationsEnabled = false;
        }

        protected void enableNotifications()
        {
            notificationsEnabled = true;
        }

    }
}
