// Stand-in for the update service: compares the installed WashAndGo version with the newest one
// named in UpdateServer.txt beside it, which stands in for the update server.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Obrotia.Updater
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool german = args.Length > 0 && args[0] == "Deutsch";
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Version installed = AssemblyName.GetAssemblyName(Path.Combine(folder, "WashAndGo.exe")).Version;
            Version newest = new Version(File.ReadAllText(Path.Combine(folder, "UpdateServer.txt")).Trim());
            string text = newest > installed
                ? string.Format(german ? "Version {0} ist verfügbar (installiert: {1})." : "Version {0} is available (installed: {1}).", newest, installed)
                : string.Format(german ? "WashAndGo {0} ist aktuell." : "WashAndGo {0} is up to date.", installed);
            Console.WriteLine(text);
            MessageBox.Show(text, "WashAndGo Update");
        }
    }
}
