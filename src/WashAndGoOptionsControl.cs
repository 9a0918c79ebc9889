/*
 * Shows the application's general preferences as an options page: stored settings go into editors
 * when the page is built, and the editors' states go back into settings when SaveSettings runs.
 * The constructor reads the auto-clean, info bar and welcome screen entries and the JetDog hidden
 * state, then fills the skin and language lists and marks the active skin and current language. It
 * also applies translated captions, with the designer text as fallbacks. SaveSettings turns each
 * editor back into a setting entry, updates the global skin name and saves the chosen language
 * through the language manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obrotia.PluginsFramework;
using AbSettingsKeeper;
using AbFlexTrans;
using DevExpress.Skins;

namespace Obrotia.WashAndGo
{
	/// <summary>
	/// Plugs into the framework's options dialog by deriving from OptionsControl and overriding
	/// SaveSettings; the constructor does all loading, so a new instance always reflects the
	/// current stored settings.
	/// </summary>
	public class WashAndGoOptionsControl : Obrotia.PluginsFramework.OptionsControl
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cboSkinNames;
		private DevExpress.XtraEditors.LabelControl lblSkinDescription;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl lblLanguageDescription;
		private DevExpress.XtraEditors.ComboBoxEdit cboLanguage;
		private DevExpress.XtraEditors.GroupControl groupControlWelcomeScreen;
		private DevExpress.XtraEditors.CheckEdit checkEditShowWelcomeScreen;
		private DevExpress.XtraEditors.GroupControl groupControlInfoBar;
		private DevExpress.XtraEditors.CheckEdit checkEditShowInfoBar;
		private DevExpress.XtraEditors.LabelControl lblInfoBarDescription;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.GroupControl groupControlJetDog;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.RadioGroup radioGroupShowJetDog;
        private DevExpress.XtraEditors.LabelControl lblJetDogDescription;
        private System.Windows.Forms.Panel panel5;
        private DevExpress.XtraEditors.GroupControl groupControlAutoClean;
        private DevExpress.XtraEditors.LabelControl lblAutoCleanDescription;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoClean;
        private XtraScrollableControl xtraScrollableControl1;
						

		public WashAndGoOptionsControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Any stored value other than "false", in any letter case, turns AutoClean on: "False"
            // leaves it unchecked, while "True" or "yes" checks it. A missing entry leaves the
            // designer default, which is unchecked.
            var autoClean = ApplicationSettings.SettingsKeeper.GetEntry("EasyClean.AutoClean");
            if (autoClean != null)
            {
                if (autoClean.Value.ToUpper() != "FALSE" )
                {
                    checkEditAutoClean.Checked = true;
                }
            }


            // Radio index 0 means shown and 1 means hidden; SaveSettings stores this same index
            // under WashAndGo.HideJetDog.
            if (Obrotia.PluginsFramework.ProgramManager.IsJetDogHidden())
            {
                radioGroupShowJetDog.SelectedIndex = 1;
            }
            else
            {
                radioGroupShowJetDog.SelectedIndex = 0;
            }

            AbSettingsKeeper.SettingEntry showInfoBarEntry = Obrotia.PluginsFramework.ApplicationSettings.SettingsKeeper.GetEntry("PluginsFramework.ShowInfoBar");
            
			// The stored flag is the inverse of the checkbox: exactly "True" unchecks it, and any
			// other value or a missing entry checks it. SaveSettings writes the negation, so a
			// checked box is saved as "False" and reloads as checked.
			if (showInfoBarEntry != null)
			{
				if (showInfoBarEntry.Value == "True") checkEditShowInfoBar.Checked = false;
				else checkEditShowInfoBar.Checked = true; 
			}
			else
			{
				checkEditShowInfoBar.Checked = true; 
			}

			// Only the exact string "True" checks the box, so "true" counts as off; a missing
			// entry defaults to showing the welcome screen.
			AbSettingsKeeper.SettingEntry showWelcomeScreenEntry = settingsKeeper.GetEntry("WashAndGo.ShowWelcomeScreen");

			if (showWelcomeScreenEntry != null)
			{
				if (showWelcomeScreenEntry.Value == "True") checkEditShowWelcomeScreen.Checked = true;
				else checkEditShowWelcomeScreen.Checked = false;
			}
			else
			{
				checkEditShowWelcomeScreen.Checked = true;
			}


			// Lists every registered skin so the active skin name set next can match an item.
			foreach (SkinContainer skin in SkinManager.Default.Skins)
			{
				cboSkinNames.Properties.Items.Add(skin.SkinName); 
			}

			cboSkinNames.SelectedItem = cboSkinNames.LookAndFeel.ActiveLookAndFeel.ActiveSkinName;

			// The items are the language objects themselves, not strings; SaveSettings casts the
			// selection back to LanguageInfo.
			cboLanguage.Properties.Items.AddRange(LanguageManager.Instance.GetSupportedLanguages().ToArray());
			
			cboLanguage.SelectedItem = AbFlexTrans.LanguageManager.Instance.Language; 

			groupControl2.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.groupControl2", "Choose Skin"); 
			lblSkinDescription.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.labelControl2", "Choose your favourite skin"); 
			groupControl1.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.groupControl1", "Choose language"); 
			lblLanguageDescription.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.labelControl1", "Choose your language"); 

			lblInfoBarDescription.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.lblInfoBarDescription", "Shows the InfoBar, which informs you about cleaning options..."); 
			checkEditShowInfoBar.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.checkEditShowInfoBar", "Show InfoBar"); 
			groupControlInfoBar.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.groupControlInfoBar", "InfoBar"); 

			groupControlWelcomeScreen.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.groupControlWelcomeScreen", "Show Welcome Screen"); 
			checkEditShowWelcomeScreen.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.checkEditShowWelcomeScreen", "Show Welcome Screen");
			
			groupControlJetDog.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.groupControlJetDog", "JetDog"); 
			lblJetDogDescription.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.lblJetDogDescription", "Shows the sweet JetDog.");

			radioGroupShowJetDog.Properties.Items[0].Description = AbFlexTrans.LanguageManager.Instance.GetTranslation("WelcomeScreen.ShowJetDog", "Show JetDog");
			radioGroupShowJetDog.Properties.Items[1].Description = AbFlexTrans.LanguageManager.Instance.GetTranslation("WelcomeScreen.HideJetDog", "Hide JetDog");

			// Unlike the other captions, no fallback text is passed here.
			lblAutoCleanDescription.Text = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGo.AutoCleanDesc");

			// These inherited fields describe this page to the options framework; lblTitle mirrors
			// optionName so the heading matches.
			categoryName = AbFlexTrans.LanguageManager.Instance.GetTranslation("CleaningOptionsControl.CategoryName", "Global");
			optionName = AbFlexTrans.LanguageManager.Instance.GetTranslation("WashAndGoOptionsControl.OptionName", "WashAndGo Options");
			optionImage = Obrotia.WashAndGo.Properties.Resources.Options;
			
			lblTitle.Text = optionName;

		}


		public override void SaveSettings()
		{
            // Saves the checkbox as "True" or "False", which the constructor's check reads back
            // correctly.
            Obrotia.PluginsFramework.ApplicationSettings.SettingsKeeper.SetEntry("EasyClean.AutoClean", checkEditAutoClean.Checked.ToString());

			// Both combo boxes need a selected item here, since SelectedItem.ToString() is called
			// on each.
			settingsKeeper.SetEntry("WashAndGoOptions.SkinName", cboSkinNames.SelectedItem.ToString()); 
			Obrotia.PluginsFramework.Constants.SkinName = cboSkinNames.SelectedItem.ToString();

			// Stored negated to keep the inverted meaning the constructor reads.
			settingsKeeper.SetEntry("PluginsFramework.ShowInfoBar", (!checkEditShowInfoBar.Checked).ToString());
			settingsKeeper.SetEntry("WashAndGo.ShowWelcomeScreen", checkEditShowWelcomeScreen.Checked.ToString());

			// Saves the radio index (0 shown, 1 hidden) as given, not as a "True"/"False" string.
			Obrotia.PluginsFramework.ApplicationSettings.SettingsKeeper.SetEntry("WashAndGo.HideJetDog", radioGroupShowJetDog.SelectedIndex);

			LanguageManager.Instance.CurrentLanguageName = cboLanguage.SelectedItem.ToString();
			// Sets the active language name first, then persists the selected LanguageInfo to the
			// application settings keeper.
			LanguageManager.Instance.Aft.SaveLanguage(Obrotia.PluginsFramework.ApplicationSettings.SettingsKeeper, (LanguageInfo) cboLanguage.SelectedItem);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a true disposing call releases the designer container; base disposal runs in
			// every case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cboSkinNames = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSkinDescription = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblLanguageDescription = new DevExpress.XtraEditors.LabelControl();
            this.cboLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControlWelcomeScreen = new DevExpress.XtraEditors.GroupControl();
            this.checkEditShowWelcomeScreen = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlInfoBar = new DevExpress.XtraEditors.GroupControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblInfoBarDescription = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowInfoBar = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.groupControlJetDog = new DevExpress.XtraEditors.GroupControl();
            this.lblJetDogDescription = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupShowJetDog = new DevExpress.XtraEditors.RadioGroup();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupControlAutoClean = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAutoClean = new DevExpress.XtraEditors.CheckEdit();
            this.lblAutoCleanDescription = new DevExpress.XtraEditors.LabelControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSkinNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlWelcomeScreen)).BeginInit();
            this.groupControlWelcomeScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowWelcomeScreen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInfoBar)).BeginInit();
            this.groupControlInfoBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowInfoBar.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlJetDog)).BeginInit();
            this.groupControlJetDog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupShowJetDog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutoClean)).BeginInit();
            this.groupControlAutoClean.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoClean.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cboSkinNames);
            this.groupControl2.Controls.Add(this.lblSkinDescription);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(10, 112);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(440, 69);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "Choose Skin";
            // 
            // cboSkinNames
            // 
            this.cboSkinNames.Location = new System.Drawing.Point(247, 33);
            this.cboSkinNames.Name = "cboSkinNames";
            this.cboSkinNames.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSkinNames.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSkinNames.Size = new System.Drawing.Size(188, 20);
            this.cboSkinNames.TabIndex = 1;
            // 
            // lblSkinDescription
            // 
            this.lblSkinDescription.Location = new System.Drawing.Point(17, 36);
            this.lblSkinDescription.Name = "lblSkinDescription";
            this.lblSkinDescription.Size = new System.Drawing.Size(129, 13);
            this.lblSkinDescription.TabIndex = 0;
            this.lblSkinDescription.Text = "Choose your favourite skin";
            // 
            // groupControl1
            // 
            this.groupControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupControl1.Controls.Add(this.lblLanguageDescription);
            this.groupControl1.Controls.Add(this.cboLanguage);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(10, 35);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(440, 67);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "Choose language";
            // 
            // lblLanguageDescription
            // 
            this.lblLanguageDescription.Location = new System.Drawing.Point(17, 35);
            this.lblLanguageDescription.Name = "lblLanguageDescription";
            this.lblLanguageDescription.Size = new System.Drawing.Size(108, 13);
            this.lblLanguageDescription.TabIndex = 1;
            this.lblLanguageDescription.Text = "Choose your language";
            // 
            // cboLanguage
            // 
            this.cboLanguage.Location = new System.Drawing.Point(247, 32);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboLanguage.Size = new System.Drawing.Size(188, 20);
            this.cboLanguage.TabIndex = 0;
            // 
            // groupControlWelcomeScreen
            // 
            this.groupControlWelcomeScreen.Controls.Add(this.checkEditShowWelcomeScreen);
            this.groupControlWelcomeScreen.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlWelcomeScreen.Location = new System.Drawing.Point(10, 290);
            this.groupControlWelcomeScreen.Name = "groupControlWelcomeScreen";
            this.groupControlWelcomeScreen.Size = new System.Drawing.Size(440, 67);
            this.groupControlWelcomeScreen.TabIndex = 8;
            this.groupControlWelcomeScreen.Text = "Show Welcome Screen";
            // 
            // checkEditShowWelcomeScreen
            // 
            this.checkEditShowWelcomeScreen.Location = new System.Drawing.Point(72, 35);
            this.checkEditShowWelcomeScreen.Name = "checkEditShowWelcomeScreen";
            this.checkEditShowWelcomeScreen.Properties.Caption = "Show Welcome Screen";
            this.checkEditShowWelcomeScreen.Size = new System.Drawing.Size(263, 19);
            this.checkEditShowWelcomeScreen.TabIndex = 0;
            // 
            // groupControlInfoBar
            // 
            this.groupControlInfoBar.Controls.Add(this.pictureBox1);
            this.groupControlInfoBar.Controls.Add(this.lblInfoBarDescription);
            this.groupControlInfoBar.Controls.Add(this.checkEditShowInfoBar);
            this.groupControlInfoBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlInfoBar.Location = new System.Drawing.Point(10, 191);
            this.groupControlInfoBar.Name = "groupControlInfoBar";
            this.groupControlInfoBar.Size = new System.Drawing.Size(440, 89);
            this.groupControlInfoBar.TabIndex = 7;
            this.groupControlInfoBar.Text = "InfoBar";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Obrotia.WashAndGo.Properties.Resources.Info;
            this.pictureBox1.Location = new System.Drawing.Point(17, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // lblInfoBarDescription
            // 
            this.lblInfoBarDescription.Location = new System.Drawing.Point(53, 41);
            this.lblInfoBarDescription.Name = "lblInfoBarDescription";
            this.lblInfoBarDescription.Size = new System.Drawing.Size(327, 13);
            this.lblInfoBarDescription.TabIndex = 2;
            this.lblInfoBarDescription.Text = "Shows the InfoBar. The InfoBar informs you about cleaning options.";
            // 
            // checkEditShowInfoBar
            // 
            this.checkEditShowInfoBar.Location = new System.Drawing.Point(72, 60);
            this.checkEditShowInfoBar.Name = "checkEditShowInfoBar";
            this.checkEditShowInfoBar.Properties.Caption = "Show InfoBar";
            this.checkEditShowInfoBar.Size = new System.Drawing.Size(191, 19);
            this.checkEditShowInfoBar.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(440, 10);
            this.panel1.TabIndex = 9;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 181);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(440, 10);
            this.panel2.TabIndex = 10;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 102);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(440, 10);
            this.panel3.TabIndex = 11;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblTitle);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 10);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 25);
            this.panel4.TabIndex = 12;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(90, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "General Options";
            // 
            // groupControlJetDog
            // 
            this.groupControlJetDog.Controls.Add(this.lblJetDogDescription);
            this.groupControlJetDog.Controls.Add(this.radioGroupShowJetDog);
            this.groupControlJetDog.Controls.Add(this.pictureBox2);
            this.groupControlJetDog.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlJetDog.Location = new System.Drawing.Point(10, 367);
            this.groupControlJetDog.Name = "groupControlJetDog";
            this.groupControlJetDog.Size = new System.Drawing.Size(440, 122);
            this.groupControlJetDog.TabIndex = 13;
            this.groupControlJetDog.Text = "JetDog";
            // 
            // lblJetDogDescription
            // 
            this.lblJetDogDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblJetDogDescription.Location = new System.Drawing.Point(17, 43);
            this.lblJetDogDescription.Name = "lblJetDogDescription";
            this.lblJetDogDescription.Size = new System.Drawing.Size(132, 39);
            this.lblJetDogDescription.TabIndex = 2;
            this.lblJetDogDescription.Text = "Shows the sweet JetDog. This requires to restart WashAndGo.";
            // 
            // radioGroupShowJetDog
            // 
            this.radioGroupShowJetDog.Location = new System.Drawing.Point(163, 36);
            this.radioGroupShowJetDog.Name = "radioGroupShowJetDog";
            this.radioGroupShowJetDog.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("0", "Show JetDog"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Hide JetDog")});
            this.radioGroupShowJetDog.Size = new System.Drawing.Size(147, 66);
            this.radioGroupShowJetDog.TabIndex = 1;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Obrotia.WashAndGo.Properties.Resources.JetDogPosierend;
            this.pictureBox2.Location = new System.Drawing.Point(316, 23);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(119, 94);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(10, 357);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(440, 10);
            this.panel5.TabIndex = 14;
            // 
            // groupControlAutoClean
            // 
            this.groupControlAutoClean.Controls.Add(this.checkEditAutoClean);
            this.groupControlAutoClean.Controls.Add(this.lblAutoCleanDescription);
            this.groupControlAutoClean.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlAutoClean.Location = new System.Drawing.Point(10, 499);
            this.groupControlAutoClean.Name = "groupControlAutoClean";
            this.groupControlAutoClean.Size = new System.Drawing.Size(440, 112);
            this.groupControlAutoClean.TabIndex = 15;
            this.groupControlAutoClean.Text = "AutoClean";
            // 
            // checkEditAutoClean
            // 
            this.checkEditAutoClean.Location = new System.Drawing.Point(53, 73);
            this.checkEditAutoClean.Name = "checkEditAutoClean";
            this.checkEditAutoClean.Properties.Caption = "AutoClean";
            this.checkEditAutoClean.Size = new System.Drawing.Size(257, 19);
            this.checkEditAutoClean.TabIndex = 1;
            // 
            // lblAutoCleanDescription
            // 
            this.lblAutoCleanDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblAutoCleanDescription.Location = new System.Drawing.Point(17, 34);
            this.lblAutoCleanDescription.Name = "lblAutoCleanDescription";
            this.lblAutoCleanDescription.Size = new System.Drawing.Size(318, 26);
            this.lblAutoCleanDescription.TabIndex = 0;
            this.lblAutoCleanDescription.Text = "AutoClean skips to show the results of the analysis and starts the cleaning proce" +
    "ss automatically without asking.";
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(10, 489);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(440, 10);
            this.panel6.TabIndex = 17;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupControlAutoClean);
            this.xtraScrollableControl1.Controls.Add(this.panel6);
            this.xtraScrollableControl1.Controls.Add(this.groupControlJetDog);
            this.xtraScrollableControl1.Controls.Add(this.panel5);
            this.xtraScrollableControl1.Controls.Add(this.groupControlWelcomeScreen);
            this.xtraScrollableControl1.Controls.Add(this.panel1);
            this.xtraScrollableControl1.Controls.Add(this.groupControlInfoBar);
            this.xtraScrollableControl1.Controls.Add(this.panel2);
            this.xtraScrollableControl1.Controls.Add(this.groupControl2);
            this.xtraScrollableControl1.Controls.Add(this.panel3);
            this.xtraScrollableControl1.Controls.Add(this.groupControl1);
            this.xtraScrollableControl1.Controls.Add(this.panel4);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(10);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(460, 632);
            this.xtraScrollableControl1.TabIndex = 2;
            // 
            // WashAndGoOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "WashAndGoOptionsControl";
            this.Size = new System.Drawing.Size(460, 632);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSkinNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlWelcomeScreen)).EndInit();
            this.groupControlWelcomeScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowWelcomeScreen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInfoBar)).EndInit();
            this.groupControlInfoBar.ResumeLayout(false);
            this.groupControlInfoBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowInfoBar.Properties)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlJetDog)).EndInit();
            this.groupControlJetDog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupShowJetDog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutoClean)).EndInit();
            this.groupControlAutoClean.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoClean.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
