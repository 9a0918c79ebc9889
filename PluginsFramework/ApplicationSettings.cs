using System;
using AbSettingsKeeper;

namespace Obrotia.PluginsFramework
{
    public class ApplicationSettings
    {
        public static SettingsKeeper SettingsKeeper { get; } = new SettingsKeeper("WashAndGo");

        public static ApplicationSettings Instance { get; } = new ApplicationSettings();

        /// <summary>
        /// Kept in the settings, so the next start reads what this one stored.
        /// </summary>
        public DateTime? NextPlannedEasyCleanRun
        {
            get
            {
                SettingEntry entry = SettingsKeeper.GetEntry("ApplicationSettings.NextPlannedEasyCleanRun");
                return entry == null ? null : entry.DateValue;
            }
            set { SettingsKeeper.SetEntry("ApplicationSettings.NextPlannedEasyCleanRun", value); }
        }
    }
}
