using System;
using System.IO;
using System.Windows.Forms;
using _soldeLin.ViewModel.Hotkey;
using _soldeLin.Views;
using VCEWindows8Agent;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The dial pad's logic that runs without WPF: the hotkeys of the settings and the status
    /// line's text for a failed request.
    /// </summary>
    public class DialPadTests
    {
        static DialPadTests()
        {
            // the configuration paths are resolved under a temporary folder, never the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "soldeLin.Tests." + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void HotkeysOfTheSettingsAreReadPerAction()
        {
            var keys = HotkeyManager.ReadAccelerators("<Keys><AnswerCall>Ctrl+Alt+A</AnswerCall><HangUp> Shift+F9 </HangUp><Unknown>Ctrl+B</Unknown><DivertToVM /></Keys>");

            Assert.Equal(2, keys.Count);
            Assert.True(keys[HotkeyIdentifier.AnswerCall].Ctrl && keys[HotkeyIdentifier.AnswerCall].Alt && !keys[HotkeyIdentifier.AnswerCall].Shift);
            Assert.Equal(Keys.A, keys[HotkeyIdentifier.AnswerCall].Key);
            Assert.True(keys[HotkeyIdentifier.HangUp].Shift && !keys[HotkeyIdentifier.HangUp].Ctrl);
            Assert.Equal(Keys.F9, keys[HotkeyIdentifier.HangUp].Key);
            Assert.Empty(HotkeyManager.ReadAccelerators(""));
        }

        [Fact]
        public void FailedRequestNamesTheRequestAndTheSipReason()
        {
            Assert.Equal("Transfer failed: busy", Messages.GetMessageForFailedRequest((int)VCERequestType.REQ_TRANSFER, 486, string.Empty));
            Assert.Equal("Call failed: number not found (no route)", Messages.GetMessageForFailedRequest((int)VCERequestType.REQ_MAKE_CALL, 404, "no route"));
            Assert.Equal("Hold failed: error 500", Messages.GetMessageForFailedRequest((int)VCERequestType.REQ_HOLD, 500, null));
        }
    }
}
