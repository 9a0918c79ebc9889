/*
 * Tests CleanupForm and BrowserClosingForm with the real SampleCleanerPlugin. MakeFiles gives the
 * plugin exactly two files. Each form is shown and Application.DoEvents is pumped so its start-up
 * work runs, and results are then checked on disk, in controls found by name, and in
 * ApplicationSettings. The browser test runs a copy of /bin/sleep named firefox so that a browser
 * process appears to be running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Obrotia.PluginsFramework;
using Obrotia.SamplePlugin;
using Obrotia.WashAndGo;
using Obrotia.WashAndGo.Commons.GUI;
using Xunit;

namespace WashAndGo.Tests
{
    public class EasyCleanTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own plugin list.
        /// </summary>
        private readonly List<IPluginDescription> plugins = new List<IPluginDescription> { new SampleCleanerPlugin() };

        public EasyCleanTests()
        {
            TestSetup.Init();
        }

        private static string[] MakeFiles()
        {
            // The folder is emptied first so the expected count of 2 is not changed by files left
            // over from an earlier run.
            if (Directory.Exists(SampleCleanerPlugin.Folder))
                Directory.Delete(SampleCleanerPlugin.Folder, true);
            Directory.CreateDirectory(SampleCleanerPlugin.Folder);
            string[] files = { Path.Combine(SampleCleanerPlugin.Folder, "a.tmp"), Path.Combine(SampleCleanerPlugin.Folder, "b.tmp") };
            foreach (string file in files)
                File.WriteAllText(file, "x");
            return files;
        }

        [Fact]
        public void EasyClean_ListsTheFoundFilesAndCleansThemOnClick()
        {
            // Auto clean is off here, so showing the form only analyses and lists the files, and a
            // click does the cleaning.
            ApplicationSettings.SettingsKeeper.SetEntry("EasyClean.AutoClean", "False");
            string[] files = MakeFiles();
            DateTime before = DateTime.Now;
            // The third argument is false here, and the form stays visible after cleaning, unlike
            // the auto-clean test below, which passes true.
            using (var form = new CleanupForm(plugins, false, false))
            {
                form.Show();
                // DoEvents lets the analysis queued at show time run before the list is counted.
                Application.DoEvents();
                Assert.Equal(2, TestSetup.Find<ListBox>(form, "listResults").Items.Count);
                Assert.True(File.Exists(files[0]));

                // PerformClick runs the click handler synchronously, so the files are gone when
                // the next line checks.
                TestSetup.Find<Button>(form, "buttonClean").PerformClick();
                Assert.False(File.Exists(files[0]) || File.Exists(files[1]));
                Assert.True(form.Visible);
            }
            // Cleaning records the time under LastCleanKey. That time must not be earlier than the
            // one taken before the form was built.
            Assert.True(ApplicationSettings.SettingsKeeper.GetEntry(CleanupForm.LastCleanKey).DateValue >= before);
        }

        [Fact]
        public void AutoClean_CleansAtOnce_ThenAShutdownRunShutsDownAndCloses()
        {
            ApplicationSettings.SettingsKeeper.SetEntry("EasyClean.AutoClean", "yes");
            // A script named shutdown is placed first on PATH, so the program's shutdown call
            // writes its arguments to this log instead of shutting down.
            string shutdownLog = TestSetup.FakeCommand("shutdown");
            string[] files = MakeFiles();
            // The form is not in a using block because the shutdown run closes and disposes it
            // itself, as the IsDisposed check then shows.
            var form = new CleanupForm(plugins, false, true);
            form.Show();
            Application.DoEvents();
            Assert.False(File.Exists(files[0]));
            Assert.True(form.IsDisposed);
            // ReadWhenWritten waits up to 5 s (100 × 50 ms) for the log, because the command runs
            // as a separate process.
            Assert.Equal("/s /t 0", TestSetup.ReadWhenWritten(shutdownLog));
        }

        [Fact]
        public void BrowserNotice_ShowsWhileABrowserRuns_UntilTurnedOff()
        {
            string firefox = Path.Combine(TestSetup.Home, "firefox");
            Process.Start("cp", "/bin/sleep " + firefox).WaitForExit();
            ApplicationSettings.SettingsKeeper.SetEntry("ShowBrowserClosingForm", "True");
            // With no browser running, the constructor builds no controls.
            Assert.Empty(new BrowserClosingForm().Controls);

            bool shown = false;
            // This runs on Application.Idle, which can only happen while the constructor pumps
            // messages itself, as a modal dialog does. It ticks the box and clicks next to close
            // the notice.
            EventHandler answer = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is BrowserClosingForm)
                    {
                        shown = true;
                        TestSetup.Find<CheckBox>(form, "chkShowAgain").Checked = true;
                        TestSetup.Find<Button>(form, "nextButton").PerformClick();
                        return;
                    }
                }
            };
            using (Process browser = Process.Start(firefox, "60"))
            {
                try
                {
                    Application.Idle += answer;
                    new BrowserClosingForm();
                    // The handler is detached so idle events in later code do not run it again.
                    Application.Idle -= answer;
                    Assert.True(shown);
                    // Checking chkShowAgain must have stored "false" under ShowBrowserClosingForm.
                    Assert.Equal("false", ApplicationSettings.SettingsKeeper.GetEntry("ShowBrowserClosingForm").Value);
                    // With the setting now "false", nothing is built even though the browser is
                    // still running.
                    Assert.Empty(new BrowserClosingForm().Controls);
                }
                finally
                {
                    // The process is killed in finally so the 60 s sleep does not outlive a failed
                    // assertion.
                    browser.Kill();
                }
            }
        }
    }
}
