using System.Collections.Generic;
using System.Windows.Forms;

namespace Obrotia.PluginsFramework
{
    /// <summary>
    /// Base of every cleaning module listed in Plugins.xml. Program accepts only types whose
    /// direct base type is this one.
    /// </summary>
    public abstract class IPluginDescription
    {
        public int ButtonWidth { get; set; }

        public bool ShowButton { get; set; }

        /// <summary>
        /// Windows versions ("major.minor") on which the module is left out.
        /// </summary>
        public virtual string[] DisableOnWindowsVersions
        {
            get { return new string[0]; }
        }

        public abstract string PluginID { get; }

        public abstract string PluginName { get; }

        /// <summary>
        /// The module's screen, shown in the main window.
        /// </summary>
        public abstract Control CreatePluginControl();

        /// <summary>
        /// Returns what the module would clean.
        /// </summary>
        public abstract List<string> Analyse();

        /// <summary>
        /// Cleans and returns what was cleaned.
        /// </summary>
        public abstract List<string> Clean();
    }
}
