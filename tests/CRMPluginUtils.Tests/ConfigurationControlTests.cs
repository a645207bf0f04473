/*
 * Checks that a settings control built on PluginConfigurationControl raises Changed when the user
 * edits a field but not while it loads its own values. It also checks that adding to the list
 * GetPluginDependencies returns leaves the list from the next call empty.
 */
using System.Windows.Forms;
using Xunit;

namespace CRMPluginUtils.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run under Linux).
    /// </summary>
    public class ConfigurationControlTests
    {
        class ServerSettingsControl : PluginConfigurationControl
        {
            public readonly TextBox Server = new TextBox();

            public ServerSettingsControl()
            {
                Controls.Add(Server);
                // Every text change goes through notifyControlChanged, so a programmatic
                // assignment would count as an edit unless notifications are turned off.
                Server.TextChanged += (s, e) => notifyControlChanged();
            }

            public override void LoadConfiguration()
            {
                // Wrapping the assignment in disable/enable is what keeps changed at 0 after
                // LoadConfiguration, while the later edit brings it to 1.
                disableNotifications();
                Server.Text = "pbx.example";
                enableNotifications();
            }

            public override string GetPluginName() { return "Server"; }
        }

        [Fact]
        public void LoadingRaisesNoChange_ButAnEditDoes()
        {
            using (ServerSettingsControl control = new ServerSettingsControl())
            {
                int changed = 0;
                control.Changed += () => changed++;

                control.LoadConfiguration();
                Assert.Equal(0, changed);
                Assert.Equal("pbx.example", control.Server.Text);

                control.Server.Text = "127.0.0.1";
                Assert.Equal(1, changed);

                control.GetPluginDependencies().Add("CRMPluginConfiguration/Server");
                Assert.Empty(control.GetPluginDependencies());
            }
        }
    }
}
