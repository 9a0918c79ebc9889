/*
 * Tests how WashAndGoOptionsControl writes to and reads from ApplicationSettings. The first test
 * sets each option by control name and saves. It then reinitialises the LanguageManager from the
 * stored settings, as a new start would, and checks a fresh control, the skin constant, the JetDog
 * flag and a translated caption. The second test stores raw setting strings and checks how each
 * checkbox reads them. Controls are always looked up by name through TestSetup.Find.
 */
using System.Windows.Forms;
using AbFlexTrans;
using DevExpress.XtraEditors;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo;
using Xunit;

namespace WashAndGo.Tests
{
    public class OptionsTests
    {
        public OptionsTests()
        {
            TestSetup.Init();
        }

        /// <summary>
        /// Find takes the first control with this name anywhere below the parent. No match throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private static bool Checked(Control options, string name)
        {
            return TestSetup.Find<CheckBox>(options, name).Checked;
        }

        [Fact]
        public void Options_SavedChoicesAreReadBack_AndTheLanguageHoldsAtTheNextStart()
        {
            using (var options = new WashAndGoOptionsControl())
            {
                TestSetup.Find<CheckBox>(options, "checkEditAutoClean").Checked = true;
                TestSetup.Find<CheckBox>(options, "checkEditShowInfoBar").Checked = false;
                TestSetup.Find<CheckBox>(options, "checkEditShowWelcomeScreen").Checked = false;
                // Index 1 is the choice that makes ProgramManager.IsJetDogHidden return true after
                // the save.
                TestSetup.Find<RadioGroup>(options, "radioGroupShowJetDog").SelectedIndex = 1;
                TestSetup.Find<ComboBox>(options, "cboSkinNames").SelectedItem = "Dark";
                // The selected item is the language object itself, not its name. If no supported
                // language is named "Deutsch", Find gives null.
                TestSetup.Find<ComboBox>(options, "cboLanguage").SelectedItem = LanguageManager.Instance.GetSupportedLanguages().Find(l => l.Name == "Deutsch");
                options.SaveSettings();
            }
            // The language is reread from the stored settings, so the checks below see what was
            // saved rather than what the first control held in memory.
            LanguageManager.InitializeLanguageManager(ApplicationSettings.SettingsKeeper);
            try
            {
                Assert.Equal("Deutsch", LanguageManager.Instance.Language.Name);
                Assert.Equal("Dark", Constants.SkinName);
                Assert.True(ProgramManager.IsJetDogHidden());
                using (var options = new WashAndGoOptionsControl())
                {
                    Assert.True(Checked(options, "checkEditAutoClean"));
                    Assert.False(Checked(options, "checkEditShowInfoBar"));
                    Assert.False(Checked(options, "checkEditShowWelcomeScreen"));
                    Assert.Equal(1, TestSetup.Find<RadioGroup>(options, "radioGroupShowJetDog").SelectedIndex);
                    Assert.Equal("Deutsch", TestSetup.Find<ComboBox>(options, "cboLanguage").SelectedItem.ToString());
                    // A German caption on a newly built control shows that the language applies
                    // when control texts are set.
                    Assert.Equal("Skin wählen", TestSetup.Find<GroupControl>(options, "groupControl2").Text);
                }
            }
            finally
            {
                // LanguageManager and the settings are shared by the whole test process, so
                // English is stored and reloaded here. Because this is in finally, it happens even
                // when an assertion fails.
                LanguageManager.Instance.Aft.SaveLanguage(ApplicationSettings.SettingsKeeper, LanguageManager.Instance.GetSupportedLanguages().Find(l => l.Name == "English"));
                LanguageManager.InitializeLanguageManager(ApplicationSettings.SettingsKeeper);
            }
        }

        [Fact]
        public void Options_ReadingRules_AutoCleanButFalse_ExactTrueWelcome_InvertedInfoBar()
        {
            // From these checks: "no" still reads as auto clean on, while "false" reads as off.
            // Only "True" ticks the welcome screen box, and "true" does not. The info bar box
            // shows the opposite of the stored value.
            ApplicationSettings.SettingsKeeper.SetEntry("EasyClean.AutoClean", "no");
            ApplicationSettings.SettingsKeeper.SetEntry("WashAndGo.ShowWelcomeScreen", "true");
            ApplicationSettings.SettingsKeeper.SetEntry("PluginsFramework.ShowInfoBar", "True");
            using (var options = new WashAndGoOptionsControl())
            {
                Assert.True(Checked(options, "checkEditAutoClean"));
                Assert.False(Checked(options, "checkEditShowWelcomeScreen"));
                Assert.False(Checked(options, "checkEditShowInfoBar"));
            }

            ApplicationSettings.SettingsKeeper.SetEntry("EasyClean.AutoClean", "false");
            ApplicationSettings.SettingsKeeper.SetEntry("WashAndGo.ShowWelcomeScreen", "True");
            ApplicationSettings.SettingsKeeper.SetEntry("PluginsFramework.ShowInfoBar", "False");
            using (var options = new WashAndGoOptionsControl())
            {
                Assert.False(Checked(options, "checkEditAutoClean"));
                Assert.True(Checked(options, "checkEditShowWelcomeScreen"));
                Assert.True(Checked(options, "checkEditShowInfoBar"));
            }
        }
    }
}
