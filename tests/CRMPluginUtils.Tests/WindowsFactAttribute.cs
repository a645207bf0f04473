using System;
using Xunit;

namespace CRMPluginUtils.Tests
{
    /// <summary>
    /// A test of a job that reads or writes INI settings through kernel32
    /// (Get/WritePrivateProfileString), which Mono doesn't have: it runs on Windows only.
    /// </summary>
    public sealed class WindowsFactAttribute : FactAttribute
    {
        public WindowsFactAttribute()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                Skip = "INI settings use kernel32: Windows only";
        }
    }
}
