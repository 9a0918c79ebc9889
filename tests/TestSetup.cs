using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AbFlexTrans;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WashAndGo.Tests
{
    /// <summary>
    /// Starts every test run from an empty home folder (see test.runsettings), so the user's own
    /// settings, scheduler file and registry are never touched.
    /// </summary>
    static class TestSetup
    {
        public static readonly string Home = Environment.GetEnvironmentVariable("HOME");

        static TestSetup()
        {
            if (!Home.EndsWith("washandgo-test-home"))
                throw new InvalidOperationException("Run the tests with test.runsettings, HOME is " + Home);
            foreach (string folder in new[] { ".config", ".mono" })
            {
                if (Directory.Exists(Path.Combine(Home, folder)))
                    Directory.Delete(Path.Combine(Home, folder), true);
            }
            Directory.CreateDirectory(Path.GetTempPath());
            LanguageManager.InitializeLanguageManager(ApplicationSettings.SettingsKeeper);
        }

        public static void Init()
        {
        }

        public static object CallProgram(string method, params object[] args)
        {
            Type program = typeof(MainForm).Assembly.GetType("Obrotia.WashAndGo.Program");
            return program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        /// <summary>
        /// Puts a command first on PATH that writes its name and arguments to the returned file.
        /// </summary>
        public static string FakeCommand(string name)
        {
            string folder = Path.Combine(Home, "bin");
            string log = Path.Combine(folder, name + ".log");
            Directory.CreateDirectory(folder);
            File.Delete(log);
            File.WriteAllText(Path.Combine(folder, name), "#!/bin/sh\necho \"$*\" > " + log + "\n");
            Process.Start("chmod", "+x " + Path.Combine(folder, name)).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(folder))
                Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            return log;
        }

        public static string ReadWhenWritten(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                System.Threading.Thread.Sleep(50);
            return File.ReadAllText(file).Trim();
        }

        /// <summary>
        /// Copies the program beside the tests into a folder of its own, as an install would.
        /// </summary>
        public static string Install(string name)
        {
            string folder = Path.Combine(Home, name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Process.Start("cp", "-r " + AppDomain.CurrentDomain.BaseDirectory + " " + folder).WaitForExit();
            File.Delete(Path.Combine(folder, "WashAndGo.log"));
            return folder;
        }

        /// <summary>
        /// Starts WashAndGo.exe as a user does, registered, so no registration dialog waits.
        /// </summary>
        public static Process StartProgram(string folder, string argument)
        {
            ApplicationSettings.SettingsKeeper.SetEntry("AbLiteRegistration.wgopl", "tests@example.org");
            return Process.Start(new ProcessStartInfo("mono", "WashAndGo.exe " + argument) { UseShellExecute = false, WorkingDirectory = folder });
        }

        /// <summary>
        /// Starts WashAndGo.exe with settings of its own in an empty folder, as on a new install.
        /// </summary>
        public static Process StartNewInstall(string folder)
        {
            var start = new ProcessStartInfo("mono", "WashAndGo.exe") { UseShellExecute = false, WorkingDirectory = folder };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(folder, "config");
            return Process.Start(start);
        }

        public static string[] Lines(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
                return process.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string[] Windows(string name)
        {
            return Lines("xdotool", "search --name \"^" + name + "$\"");
        }

        /// <summary>
        /// The sizes ("width height") of the X windows with this exact name (under Mono every
        /// control is one) but the given ones, once at least one is there or after 30 s.
        /// </summary>
        public static string[] WindowSizes(string name, string[] ignoredWindows)
        {
            for (int i = 0; i < 60; i++)
            {
                System.Threading.Thread.Sleep(500);
                string[] windows = Windows(name).Except(ignoredWindows).ToArray();
                if (windows.Length > 0)
                    return windows.Select(w => string.Join(" ", Lines("xdotool", "getwindowgeometry --shell " + w)
                        .Where(l => l.StartsWith("WIDTH") || l.StartsWith("HEIGHT")).Select(l => l.Split('=')[1]))).ToArray();
            }
            return new string[0];
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
