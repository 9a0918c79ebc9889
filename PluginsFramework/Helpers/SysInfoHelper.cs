using System;

namespace Obrotia.PluginsFramework.Helpers
{
    public static class SysInfoHelper
    {
        /// <summary>
        /// True when the running system is Windows in one of the given versions ("major.minor").
        /// </summary>
        public static bool IsCurrentWindowsSet(string[] windowsVersions)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || windowsVersions == null)
                return false;
            Version version = Environment.OSVersion.Version;
            return Array.IndexOf(windowsVersions, version.Major + "." + version.Minor) >= 0;
        }
    }
}
