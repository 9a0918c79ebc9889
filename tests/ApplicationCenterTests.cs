/*
 * Tests the colour of the alarm image an ApplicationCenterTask shows. Each test stores a settings
 * entry, builds a task on that key or on a bool, and reads the top-left pixel of TaskAlarmImage
 * against three fixed colours. The date test moves one stored date from green through amber to
 * red. The rule test covers the warn boundary, a missing key, a value that is not a date, and the
 * bool-built task. The constructor's TestSetup.Init call does nothing itself, but it makes the
 * TestSetup static constructor reset the test home first.
 */
using System;
using System.Drawing;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo;
using Xunit;

namespace WashAndGo.Tests
{
    public class ApplicationCenterTests
    {
        /// <summary>
        /// Kept as ARGB integers because Color equality also compares how a colour was made, not
        /// only its value, and GetPixel returns an unnamed colour.
        /// </summary>
        private static readonly int Green = ColorTranslator.FromHtml("#2e9e3e").ToArgb();
        private static readonly int Amber = ColorTranslator.FromHtml("#f0a30a").ToArgb();
        private static readonly int Red = ColorTranslator.FromHtml("#d42a2a").ToArgb();

        public ApplicationCenterTests()
        {
            TestSetup.Init();
        }

        /// <summary>
        /// Only pixel (0,0) is read, so the image must be a Bitmap coloured there; any other Image
        /// type makes the cast throw.
        /// </summary>
        private static int Alarm(ApplicationCenterTask task)
        {
            return ((Bitmap)task.TaskAlarmImage).GetPixel(0, 0).ToArgb();
        }

        private static ApplicationCenterTask DateTask(string key)
        {
            return new ApplicationCenterTask("Start EasyClean", "EasyClean", key, null, true, "status");
        }

        private static void SetDaysAgo(string key, double days)
        {
            // The date is taken from DateTime.Now at this call, so by the time the image is read
            // the entry is a moment older than the given days.
            ApplicationSettings.SettingsKeeper.SetEntry(key, DateTime.Now.AddDays(-days));
        }

        [Fact]
        public void Indicator_FollowsTheDateOfTheLastEasyClean()
        {
            ApplicationCenterTask task = DateTask(CleanupForm.LastCleanKey);
            SetDaysAgo(CleanupForm.LastCleanKey, 0);
            Assert.Equal(Green, Alarm(task));
            // This stores the midpoint of the two bounds: with AlarmWarnDays 7 and
            // AlarmCriticalDays 14, the entry is 10.5 days old and must show amber.
            SetDaysAgo(CleanupForm.LastCleanKey, (Constants.AlarmWarnDays + Constants.AlarmCriticalDays) / 2.0);
            Assert.Equal(Amber, Alarm(task));
            SetDaysAgo(CleanupForm.LastCleanKey, Constants.AlarmCriticalDays + 1);
            Assert.Equal(Red, Alarm(task));
        }

        [Fact]
        public void Indicator_BoundaryAndEntryRules()
        {
            // Exactly AlarmWarnDays old, plus the moment until the image is read, must already be
            // amber.
            SetDaysAgo("Tests.Warn", Constants.AlarmWarnDays);
            Assert.Equal(Amber, Alarm(DateTask("Tests.Warn")));
            // This key is never stored, and a task whose date key has no entry counts as red.
            Assert.Equal(Red, Alarm(DateTask("Tests.NoEntry")));

            ApplicationSettings.SettingsKeeper.SetEntry("Tests.Done", "done");
            // A stored value that is not a date gives red for this task. The same entry gives
            // green on a task built with false in the fifth argument.
            Assert.Equal(Red, Alarm(DateTask("Tests.Done")));
            Assert.Equal(Green, Alarm(new ApplicationCenterTask("link", "name", "Tests.Done", null, false, "status")));

            // These tasks are built from a bool instead of a settings key: true gives green, false
            // gives red, and TaskName comes from the second argument.
            var bought = new ApplicationCenterTask("Buy", "Full version", true, null, false, "Test version");
            Assert.Equal(Green, Alarm(bought));
            Assert.Equal(Red, Alarm(new ApplicationCenterTask("Buy", "Full version", false, null, false, "Test version")));
            Assert.Equal("Full version", bought.TaskName);
        }
    }
}
