using System;
using System.Globalization;
using AbBilling;
using AbSettingsKeeper;
using Microsoft.Win32;

namespace Obrotia.PluginsFramework
{
    public static class ProgramManager
    {
        public const int TrialDays = 30;
        private const string RegistryPath = @"Software\Obrotia\WashAndGo";

        public static DateTime? GetRegistryInstallDate()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
            {
                DateTime date;
                string value = key == null ? null : key.GetValue("InstallDate") as string;
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
                    return date;
                return null;
            }
        }

        public static void SetRegistryInstallDate()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                key.SetValue("InstallDate", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// True once the trial days since the install date are over and the full version is not
        /// bought.
        /// </summary>
        public static bool TestExpired()
        {
            DateTime? installDate = GetRegistryInstallDate();
            return !InitAutoCheck() && installDate.HasValue && DateTime.Now - installDate.Value > TimeSpan.FromDays(TrialDays);
        }

        /// <summary>
        /// True only when the full version is bought.
        /// </summary>
        public static bool InitAutoCheck()
        {
            return Purchase.IsBought("WashAndGo");
        }

        /// <summary>
        /// WashAndGoOptionsControl stores the index of its radio group: 1 means hidden.
        /// </summary>
        public static bool IsJetDogHidden()
        {
            SettingEntry entry = ApplicationSettings.SettingsKeeper.GetEntry("WashAndGo.HideJetDog");
            return entry != null && entry.Value == "1";
        }
    }
}
