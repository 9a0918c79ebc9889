// Stand-in for a cleaning module: it finds and deletes the files of its own folder under the
// user's temp folder, and nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obrotia.PluginsFramework;

namespace Obrotia.SamplePlugin
{
    public class SampleCleanerPlugin : IPluginDescription
    {
        public static string Folder
        {
            get { return Path.Combine(Path.GetTempPath(), "WashAndGoSample"); }
        }

        public override string PluginID
        {
            get { return "SampleCleaner"; }
        }

        public override string PluginName
        {
            get { return "Sample cleaner"; }
        }

        public override List<string> Analyse()
        {
            return Directory.Exists(Folder) ? new List<string>(Directory.GetFiles(Folder)) : new List<string>();
        }

        public override List<string> Clean()
        {
            List<string> files = Analyse();
            files.ForEach(File.Delete);
            return files;
        }

        public override Control CreatePluginControl()
        {
            var list = new ListBox { Name = "listFiles", Dock = DockStyle.Fill };
            var analyse = new Button { Name = "buttonAnalyse", Text = "Analyse", Dock = DockStyle.Bottom };
            var clean = new Button { Name = "buttonClean", Text = "Clean", Dock = DockStyle.Bottom };
            analyse.Click += delegate { Show(list, Analyse()); };
            clean.Click += delegate { Show(list, Clean()); };
            var control = new UserControl { Name = "SampleCleanerControl" };
            control.Controls.AddRange(new Control[] { list, analyse, clean });
            Show(list, Analyse());
            return control;
        }

        private static void Show(ListBox list, List<string> files)
        {
            list.Items.Clear();
            list.Items.AddRange(files.ToArray());
        }
    }
}
