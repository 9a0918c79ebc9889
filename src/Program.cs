/*
 * Starts the desktop application. It sets up translations and log4net logging, then uses a named
 * mutex so that only one instance goes on. It runs registration and trial checks, then looks at
 * the first command-line argument to choose between removing the scheduled task, running the
 * cleanup form or opening the main form. Plugins are read from an XML file next to the executable
 * and passed to whichever form runs; if none load, startup ends quietly. Exceptions from startup,
 * the UI thread and the app domain all go through one handler, which may skip known cases, shows a
 * bug report, offers updates and a restart, then exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Obrotia.WashAndGo.BuyForms;
using log4net.Config;
using System.Reflection;
using Obrotia.Logging;
using Obrotia.PluginsFramework;
using Obrotia.PluginsFramework.Helpers;
using AbFlexTrans;
using Obrotia.Info;
using AbLiteRegistration;
using DevExpress.XtraEditors;
using Obrotia.BugreportManager.Forms;
using System.Diagnostics;
using System.ComponentModel;
using AbSettingsKeeper;
using AbScheduler;

namespace Obrotia.WashAndGo
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex object stays reachable, and owned, for as long as
        /// the application runs.
        /// </summary>
        static System.Threading.Mutex mutex;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            #region Init
            // Set up first because the registration, trial and error dialogs below fetch their
            // texts through LanguageManager.Instance.
            LanguageManager.InitializeLanguageManager(ApplicationSettings.SettingsKeeper);

            {
                // The log4net file is the executable path plus ".config", e.g. App.exe gives
                // App.exe.config. ConfigureAndWatch reloads it when it changes; without the file,
                // BasicConfigurator's default setup is used.
                var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location + ".config");
                if (fileInfo.Exists)
                {
                    XmlConfigurator.ConfigureAndWatch(fileInfo);
                }
                else
                {
                    BasicConfigurator.Configure();
                }
            }
            string appName = "Obrotia.WashAndGo";

            bool createdNew;
            // Asks for initial ownership of a mutex named after the application. createdNew is
            // false when another process already holds that name, and this instance then closes
            // its handle and returns before any UI appears.
            mutex = new System.Threading.Mutex(true, appName, out createdNew);

            if (!createdNew)
            {
                mutex.Close();
                Logger.LogDebug("Another instance is already running");
                return;
            }

            Logger.LogInfo("Starting " + appName + " at " + DateTime.Now);



            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CatchException sends UI-thread exceptions to ThreadException instead of the default
            // dialog, and the AppDomain handler covers the rest. Both are registered before any
            // form runs.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(UIThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);

            // A stored affiliate replaces the built-in default only when it is non-empty; the
            // default is also the fallback passed to GetValue.
            string storedAffiliate = ApplicationSettings.SettingsKeeper.GetValue("Affiliate", CheckInitAuto.affiliate);
            CheckInitAuto.affiliate = string.IsNullOrEmpty(storedAffiliate) ? CheckInitAuto.affiliate : storedAffiliate;
            string managerId = "wgopl";
            LiteRegistrationDefaultGUI.ShowRegistrationDialogIfNecessary(LanguageManager.Instance.Language, ApplicationSettings.SettingsKeeper, managerId);

            // Records under a settings key an executable path built from this assembly's
            // directory.
            string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\WashAndGo.exe";
            ApplicationSettings.SettingsKeeper.SetEntry("WashAndGo.SaveLocation", location);

            // The install date is written to settings and to the registry only when each is
            // missing, so later starts keep the first value.
            SettingEntry installdate = ApplicationSettings.SettingsKeeper.GetEntry("WashAndGo.IsInstalled11");
            if (installdate == null) ApplicationSettings.SettingsKeeper.SetEntry("WashAndGo.IsInstalled11", DateTime.Now);
            if (!ProgramManager.GetRegistryInstallDate().HasValue)
                ProgramManager.SetRegistryInstallDate();

            // When the test period is over, a message and the modal upgrade form are shown and the
            // program ends without loading plugins.
            if (ProgramManager.TestExpired())
            {
                XtraMessageBox.Show(LanguageManager.Instance.GetTranslation("WashAndGo.TestEndsText"), LanguageManager.Instance.GetTranslation("WashAndGo.TestEndsTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Form registerForm = new UpgradeForm(false);
                registerForm.ShowDialog();
                return;
            }
            #endregion

            try
            {
                // Only the first argument counts. Here it is lowercased and trimmed for the
                // uninstall switch; the mode switches below compare it case-insensitively but
                // untrimmed.
                string parameter = "";
                if (args.Length > 0)
                    parameter = args[0].ToLower();
                if (parameter.Trim().Equals("-uninstall"))
                {
                    // "-uninstall" only removes the scheduled task and ends, with no form shown.
                    ScheduleTask.RemoveJobFromScheduler("WashAndGo EasyClean");
                    return;
                }

                var plugins = new List<IPluginDescription>();
                LoadPluginsFromXML(plugins);
                // Without any loaded plugin, neither form is started.
                if (plugins.Count == 0)
                {
                    return;
                }

                #region Mode
                // Example: "ScheduledLogonEasyClean" at a logon before the planned run time makes
                // HasTaskBeenExecutedAsPlanned return true, so isEasyClean is false,
                // hasTaskBeenDoneAsPlanned is true, and no form runs. After the planned time,
                // cleanup runs as a scheduled one. A missing or unknown argument leaves all flags
                // false and opens the main form.
                bool bEasyCleanScheduled = false;
                bool isEasyClean = false;
                bool hasTaskBeenDoneAsPlanned = false;
                bool isEasyCleanShutdown = false;
                if (args.Length > 0 && !String.IsNullOrEmpty(args[0]))
                {
                    if (String.Compare(args[0], "ScheduledEasyClean", true) == 0)
                    {
                        isEasyClean = true;
                        bEasyCleanScheduled = true;
                    }
                    else if (String.Compare(args[0], "ScheduledLogonEasyClean", true) == 0)
                    {
                        isEasyClean = !HasTaskBeenExecutedAsPlanned();
                        hasTaskBeenDoneAsPlanned = !isEasyClean;
                        bEasyCleanScheduled = true;
                    }
                    else if (String.Compare(args[0], "EasyCleanAutoShutdown", true) == 0)
                    {
                        isEasyClean = true;
                        bEasyCleanScheduled = false;
                        isEasyCleanShutdown = true;
                    }
                    else if (String.Compare(args[0], "EasyClean", true) == 0)
                    {
                        isEasyClean = true;
                        bEasyCleanScheduled = false;
                    }
                }

                try
                {
                    // Stores the task's next run time for later starts. The logon check above
                    // already compared against the value saved by an earlier start. Any failure
                    // here is swallowed, and the stored value then stays as it was.
                    ScheduleTask delayedTask = new ScheduleTask(Application.ExecutablePath, "WashAndGo EasyClean", "ScheduledEasyClean");
                    ApplicationSettings.Instance.NextPlannedEasyCleanRun = delayedTask.GetNextRunTime();
                }
                catch { }
                #endregion

                if (isEasyClean)
                {
                    Logger.LogDebug("Starting EasyClean");
                    Application.Run(new CleanupForm(plugins, bEasyCleanScheduled, isEasyCleanShutdown));
                    // After the cleanup form closes, a false result from InitAutoCheck opens the
                    // upgrade form, this time with true.
                    if (!ProgramManager.InitAutoCheck())
                    {
                        Form registerForm = new UpgradeForm(true);
                        registerForm.ShowDialog();
                    }
                }
                else if (!hasTaskBeenDoneAsPlanned)
                {
                    Application.Run(new MainForm(plugins));
                }
            }
            catch (Exception ex)
            {
                // Startup errors take the same bug report path as unhandled ones, and that path
                // ends the application.
                BugreportManagerCall(ex);
            }
        }

        #region ComparePlannedTimeWithLastLogon
        /// <summary>
        /// Returns true only when a planned run time is stored and now is not later than it.
        /// Planned at 10:00 and now 09:30 gives true; now 10:15 gives false; with no stored time,
        /// false.
        /// </summary>
        private static bool HasTaskBeenExecutedAsPlanned()
        {
            DateTime? nextPlannedEasyCleanRun = ApplicationSettings.Instance.NextPlannedEasyCleanRun;
            if (nextPlannedEasyCleanRun.HasValue)
            {
                if (DateTime.Now.CompareTo(nextPlannedEasyCleanRun) > 0)
                    return false;
                //Anmeldung vor Ausführungszeitpunkt der Aufgabe
                return true;
            }
            return false;

        }
        #endregion

        #region Method
        /// <summary>
        /// Judges by stack trace text. A trace mentioning BindingSource or
        /// FillBackgroundCommandHandler, or a Win32Exception with the code below (logged first),
        /// counts as ignorable. A null exception or one without a stack trace is never ignored.
        /// </summary>
        private static bool ShouldExceptionBeIgnored(Exception ex)
        {
                if (ex == null || ex.StackTrace == null) return false;

                if (ex.StackTrace.Contains("BindingSource"))
                {
                    return true;
                }

                if (ex.StackTrace.Contains("FillBackgroundCommandHandler"))
                {
                    return true;
                }

                //ErrorCode Dez: -2147467259   / Hexadez : 0x80004005
                if (ex is Win32Exception)
                {
                    Win32Exception w32e = ex as Win32Exception;
                    if (w32e.ErrorCode == -2147467259)
                    {
                        Logger.LogError("ShouldExceptionBeIgnored.Win32Exception", w32e.Message, w32e.StackTrace);
                        return true;
                    }
                }


                return false;
         }

        /// <summary>
        /// Each Plugin node in Plugins.xml from the startup folder names a type and an assembly
        /// file. A missing XML file or a missing assembly is skipped silently. An exception stops
        /// the loop, keeps the plugins added so far, and is logged and shown.
        /// </summary>
        private static void LoadPluginsFromXML(List<IPluginDescription> plugins)
        {
            try
            {
                string pluginsXML = Path.Combine(Application.StartupPath, "Plugins.xml");
                if (!File.Exists(pluginsXML))
                {
                    return;
                }

                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.Load(pluginsXML);
                foreach (System.Xml.XmlNode node in document.SelectNodes("Plugins/Plugin"))
                {
                    string typeName = node.Attributes["Name"].Value;
                    string pathName = Path.Combine(Application.StartupPath, node.Attributes["Assembly"].Value);
                    // ButtonWidth defaults to 90, but a present value that fails to parse leaves
                    // 0, since TryParse zeroes its output on failure.
                    int buttonWidth = 90;
                    if (node.Attributes["ButtonWidth"] != null)
                    {
                        int.TryParse(node.Attributes["ButtonWidth"].Value, out buttonWidth);
                    }

                    // ShowButton is true when the attribute is absent or equals "true" in any
                    // letter case.
                    bool showButton = node.Attributes["ShowButton"] == null || node.Attributes["ShowButton"].Value.ToUpper() == "TRUE";

                    if (File.Exists(pathName))
                    {
                        System.Reflection.Assembly loadedAssembly = Assembly.LoadFile(pathName);
                        Type type = loadedAssembly.GetType(typeName);
                        // Accepts a non-abstract type whose direct base type has the same simple
                        // name as IPluginDescription; the namespace is not compared.
                        if (type != null && type.IsAbstract == false && type.BaseType.Name == typeof(IPluginDescription).Name)
                        {
                            IPluginDescription description = Activator.CreateInstance(type) as IPluginDescription;
                            description.ButtonWidth = buttonWidth;
                            description.ShowButton = showButton;
                            // Plugins whose DisableOnWindowsVersions matches the running Windows
                            // version are left out.
                            if (!SysInfoHelper.IsCurrentWindowsSet(description.DisableOnWindowsVersions))
                            {
                                plugins.Add(description);
                            }

                        }
                        else
                        {
                            Logger.LogError("Program.LoadPluginsFromXML", "Couldnot load " + typeName, "");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Program.LoadPluginsFromXML", ex.Message, ex.StackTrace);
                XtraMessageBox.Show(ex.Message, StringConstants.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private static void UIThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            Logger.LogError("UIThreadException", t.Exception.Message, t.Exception.StackTrace);
            BugreportManagerCall(t.Exception);
        }


        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast directly to Exception before it is logged and reported.
            var exObject = (Exception)e.ExceptionObject;
            Logger.LogError("UnhandledException", exObject.Message, exObject.StackTrace);
            BugreportManagerCall(exObject);
        }

        /// <summary>
        /// Order: skip ignorable exceptions, show the bug report through MainForm's static manager,
        /// offer an update check, offer a restart, then exit. Application.Exit runs whatever the
        /// user answers.
        /// </summary>
        private static void BugreportManagerCall(Exception ex)
        {
            if (ShouldExceptionBeIgnored(ex)) return;

            MainForm.bugReportManager.Show(ex);

            DialogResult result = XtraMessageBox.Show(LanguageManager.Instance.GetTranslation("WashAndGo.BugCheckUpdates", "Do you want WashAndGo to check for updates?"), LanguageManager.Instance.GetTranslation("WashAndGo.BugCheckUpdatesTitle", "Check for updates"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                MainForm.RunUpdateComponent(LanguageManager.Instance.Language);
            }

            result = XtraMessageBox.Show(LanguageManager.Instance.GetTranslation("WashAndGo.BugExit", "WashAndGo will now exit. Do you want to restart it?"), LanguageManager.Instance.GetTranslation("WashAndGo.BugExitTitle", "Exit"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                MainForm.StartWashAndGoExe();
            }

            Application.Exit();
        }
        #endregion
    }
}
