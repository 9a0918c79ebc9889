/*
 * Tests start-up. Some tests start WashAndGo.exe under Mono from a copied install and find its
 * controls as X windows by exact title with xdotool, ignoring windows that already existed. Others
 * build MainForm or SplashScreen in this process. Plugins.xml decides which module buttons appear,
 * and a start without it must end by itself.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obrotia.PluginsFramework;
using Obrotia.SamplePlugin;
using Obrotia.WashAndGo;
using Xunit;

namespace WashAndGo.Tests
{
    /// <summary>
    /// A plugin whose direct base type is not IPluginDescription.
    /// </summary>
    public class DerivedPlugin : SampleCleanerPlugin
    {
    }

    public class StartTests
    {
        public StartTests()
        {
            TestSetup.Init();
        }

        [Fact]
        public void Start_OpensTheMainWindowWithAButtonForEachPluginOfPluginsXml()
        {
            // Windows with this title that are already open are recorded so that WindowSizes
            // counts only those of the new process.
            string[] before = TestSetup.Windows("Sample cleaner");
            using (Process program = TestSetup.StartProgram(TestSetup.Install("install-start"), ""))
            {
                try
                {
                    // Exactly one window named "Sample cleaner" must appear, 120 pixels wide and
                    // 40 high.
                    Assert.Equal(new[] { "120 40" }, TestSetup.WindowSizes("Sample cleaner", before));
                }
                finally
                {
                    // The main window never closes by itself, so the process is killed, in finally
                    // so that a failed assertion still stops it.
                    program.Kill();
                }
            }
        }

        [Fact]
        public void Start_AsksForTheRegistrationFirstWhileUnregistered()
        {
            string[] before = TestSetup.Windows("Registration");
            // StartNewInstall points XDG_CONFIG_HOME into the install folder, so the registration
            // that StartProgram stores is not seen and the program starts unregistered.
            using (Process program = TestSetup.StartNewInstall(TestSetup.Install("install-new")))
            {
                try
                {
                    Assert.Single(TestSetup.WindowSizes("Registration", before));
                }
                finally
                {
                    program.Kill();
                }
            }
        }

        [Fact]
        public void OpenModule_ShowsThePluginScreen()
        {
            // ButtonWidth and ShowButton are set in code here, as Plugins.xml sets them for a
            // started program. The button is then found as "button" followed by the PluginID.
            var plugins = new List<IPluginDescription> { new SampleCleanerPlugin { ButtonWidth = 90, ShowButton = true } };
            using (var form = new MainForm(plugins))
            {
                form.Show();
                TestSetup.Find<Button>(form, "buttonSampleCleaner").PerformClick();
                // The recursive search finds the control that CreatePluginControl built, once the
                // click has opened the module.
                Assert.NotEmpty(form.Controls.Find("SampleCleanerControl", true));
            }
        }

        [Fact]
        public void SplashScreen_TakesTheStatusOnItsOwnThreadAndClosesWhenAskedRightAfterShowing()
        {
            // One splash screen a process: forget the one another test's MainForm showed.
            FieldInfo shown = typeof(SplashScreen).GetField("frmSplash", BindingFlags.NonPublic | BindingFlags.Static);
            // Clearing the private static frmSplash lets ShowSplashScreen create a new splash
            // screen. It is cleared again at the end for later tests.
            shown.SetValue(null, null);
            SplashScreen.ShowSplashScreen();
            int statusThread = 0;
            // This records the thread that changes the label's text.
            TestSetup.Find<Label>(SplashScreen.SplashForm, "lblStatus").TextChanged += delegate { statusThread = Thread.CurrentThread.ManagedThreadId; };
            SplashScreen.SetStatus("Loading plugins...");
            // The close is requested right after showing and setting the status, so a request made
            // before the splash form is ready must not be lost.
            SplashScreen.CloseForm();
            // This waits up to 5 s (100 × 50 ms) for the splash thread to dispose the form.
            for (int i = 0; i < 100 && !SplashScreen.SplashForm.IsDisposed; i++)
                Thread.Sleep(50);
            Assert.True(SplashScreen.SplashForm.IsDisposed);
            Assert.NotEqual(0, statusThread);
            // A recorded thread that differs from this one shows that SetStatus hands the text to
            // the splash form's own thread.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, statusThread);
            shown.SetValue(null, null);
        }

        [Fact]
        public void PluginsXml_ShowButtonWidthMissingAssemblyBaseTypeAndMissingFileRules()
        {
            string folder = TestSetup.Install("install-rules");
            string sample = "Name=\"Obrotia.SamplePlugin.SampleCleanerPlugin\" Assembly=\"SamplePlugin.dll\"";
            // One sample entry has ShowButton "no", the other an unparsable ButtonWidth "abc" with
            // ShowButton "TRUE". There is also an entry whose assembly does not exist, and
            // DerivedPlugin, whose direct base type is not IPluginDescription.
            File.WriteAllText(Path.Combine(folder, "Plugins.xml"), "<Plugins><Plugin " + sample + " ShowButton=\"no\" />"
                + "<Plugin " + sample + " ButtonWidth=\"abc\" ShowButton=\"TRUE\" /><Plugin Name=\"X\" Assembly=\"Missing.dll\" />"
                + "<Plugin Name=\"WashAndGo.Tests.DerivedPlugin\" Assembly=\"WashAndGo.Tests.dll\" /></Plugins>");
            string[] before = TestSetup.Windows("Sample cleaner");
            using (Process program = TestSetup.StartProgram(folder, ""))
            {
                try
                {
                    // Exactly one sample button must appear, 1 pixel wide and 40 high. The bad
                    // entries must not stop the start.
                    Assert.Equal(new[] { "1 40" }, TestSetup.WindowSizes("Sample cleaner", before));
                    // Install deleted any earlier log, so this line comes from this run's attempt
                    // to load DerivedPlugin.
                    Assert.Contains("Couldnot load WashAndGo.Tests.DerivedPlugin", File.ReadAllText(Path.Combine(folder, "WashAndGo.log")));
                }
                finally
                {
                    program.Kill();
                }
            }

            File.Delete(Path.Combine(folder, "Plugins.xml"));
            using (Process program = TestSetup.StartProgram(folder, ""))
            {
                // With Plugins.xml deleted, the program must end on its own within 30 s.
                Assert.True(program.WaitForExit(30000));
            }
        }
    }
}
