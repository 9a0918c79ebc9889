namespace Obrotia.PluginsFramework
{
    public static class Constants
    {
        /// <summary>
        /// Days since a task last ran before its indicator turns amber. Must not exceed
        /// AlarmCriticalDays.
        /// </summary>
        public const int AlarmWarnDays = 7;

        /// <summary>
        /// Days since a task last ran before its indicator turns red.
        /// </summary>
        public const int AlarmCriticalDays = 14;

        public static string SkinName = ApplicationSettings.SettingsKeeper.GetValue("WashAndGoOptions.SkinName", "Light");
    }
}
