using System;
using System.Collections.Generic;
using System.Drawing;

namespace CRMPluginUtils
{
    public partial class PluginConfigurationControl : PluginConfigurationPartControl
    {
        public PluginConfigurationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Override this method to provide an Icon for the plugin.
        /// </summary>
        /// <returns>The image of the icon</returns>
        public virtual Image GetPluginIcon()
        {
            // Null means the plugin has no icon.
            return null;
        }

        /// <summary>
        /// The child classes should override this method to provide the name of the plugin.
        /// </summary>
        /// <returns>Returns the string of the name.</returns>
        public virtual string GetPluginName()
        {
            // Subclasses must override this; the base always throws.
            throw new NotImplementedException("GetPluginName is not implemented");
        }

        /// <summary>
        /// This class will return a list of XML nodes under the CRMPluginConfiguration which
        /// specific plugin configurations which are required by the specific plugin.
        /// </summary>
        public virtual List<string> GetPluginDependencies()
        {
            // A new empty list each call, so callers may modify it.
            return new List<string>();
        }
    }
}
