using System.Drawing;
using AbSettingsKeeper;
using DevExpress.XtraEditors;

namespace Obrotia.PluginsFramework
{
    /// <summary>
    /// Base of an options page: its category, name and image, and SaveSettings to write the
    /// choices back.
    /// </summary>
    public class OptionsControl : XtraUserControl
    {
        public SettingsKeeper settingsKeeper = ApplicationSettings.SettingsKeeper;
        public string categoryName;
        public string optionName;
        public Image optionImage;

        public virtual void SaveSettings()
        {
        }
    }
}
