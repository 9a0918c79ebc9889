/*
 * Warns the user that web browsers are running before cleaning, and does all of its work from the
 * constructor. It reads a stored setting, checks five known browser processes, and if any is
 * running it builds the controls, enables the icons of the running browsers, swaps in translated
 * texts and shows itself modally. The button can store a setting that stops later showings, then
 * closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obrotia.Logging;
using AbFlexTrans;
using Obrotia.WashAndGo.Properties;
using DevExpress.XtraEditors;
using Obrotia.PluginsFramework;
using AbProcessManager;

namespace Obrotia.WashAndGo.Commons.GUI
{
    public class BrowserClosingForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.PictureEdit pictureOP;
        private DevExpress.XtraEditors.PictureEdit pictureSF;
        private DevExpress.XtraEditors.PictureEdit pictureIE;
        private DevExpress.XtraEditors.PictureEdit pictureFF;
        private DevExpress.XtraEditors.PictureEdit pictureCH;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.LabelControl lblHead;
        private System.Windows.Forms.Panel panel2;
        private CheckEdit chkShowAgain;
        private SimpleButton nextButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
            
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserClosingForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.lblHead = new DevExpress.XtraEditors.LabelControl();
            this.pictureOP = new DevExpress.XtraEditors.PictureEdit();
            this.pictureSF = new DevExpress.XtraEditors.PictureEdit();
            this.pictureIE = new DevExpress.XtraEditors.PictureEdit();
            this.pictureFF = new DevExpress.XtraEditors.PictureEdit();
            this.pictureCH = new DevExpress.XtraEditors.PictureEdit();
            this.chkShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAgain.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lblDesc);
            this.panel1.Controls.Add(this.lblHead);
            this.panel1.Controls.Add(this.pictureOP);
            this.panel1.Controls.Add(this.pictureSF);
            this.panel1.Controls.Add(this.pictureIE);
            this.panel1.Controls.Add(this.pictureFF);
            this.panel1.Controls.Add(this.pictureCH);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(578, 273);
            this.panel1.TabIndex = 0;
            // 
            // lblDesc
            // 
            this.lblDesc.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDesc.Appearance.Options.UseFont = true;
            this.lblDesc.Appearance.Options.UseTextOptions = true;
            this.lblDesc.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblDesc.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDesc.Location = new System.Drawing.Point(49, 44);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(500, 78);
            this.lblDesc.TabIndex = 17;
            this.lblDesc.Text = "WashAndGo hat entdeckt, dass ein oder mehrere Webbrowser gestartet sind. Wir empf" +
                "ehlen Ihnen, Ihre Browserfenster jetzt zu schließen, damit WashAndGo alle Browse" +
                "rdaten auch gründlich reinigen kann.";
            // 
            // lblHead
            // 
            this.lblHead.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblHead.Appearance.Options.UseFont = true;
            this.lblHead.Location = new System.Drawing.Point(49, 21);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(49, 17);
            this.lblHead.TabIndex = 16;
            this.lblHead.Text = "Hinweis";
            // 
            // pictureOP
            // 
            this.pictureOP.EditValue = global::Obrotia.WashAndGo.Properties.Resources.Opera_small;
            this.pictureOP.Enabled = false;
            this.pictureOP.Location = new System.Drawing.Point(327, 128);
            this.pictureOP.Name = "pictureOP";
            this.pictureOP.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureOP.Properties.Appearance.Options.UseBackColor = true;
            this.pictureOP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureOP.Properties.ShowMenu = false;
            this.pictureOP.Size = new System.Drawing.Size(55, 60);
            this.pictureOP.TabIndex = 13;
            // 
            // pictureSF
            // 
            this.pictureSF.EditValue = global::Obrotia.WashAndGo.Properties.Resources.Safari_small;
            this.pictureSF.Enabled = false;
            this.pictureSF.Location = new System.Drawing.Point(412, 128);
            this.pictureSF.Name = "pictureSF";
            this.pictureSF.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureSF.Properties.Appearance.Options.UseBackColor = true;
            this.pictureSF.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureSF.Properties.ShowMenu = false;
            this.pictureSF.Size = new System.Drawing.Size(55, 60);
            this.pictureSF.TabIndex = 12;
            // 
            // pictureIE
            // 
            this.pictureIE.EditValue = ((object)(resources.GetObject("pictureIE.EditValue")));
            this.pictureIE.Enabled = false;
            this.pictureIE.Location = new System.Drawing.Point(93, 128);
            this.pictureIE.Name = "pictureIE";
            this.pictureIE.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureIE.Properties.Appearance.Options.UseBackColor = true;
            this.pictureIE.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureIE.Properties.ShowMenu = false;
            this.pictureIE.Size = new System.Drawing.Size(55, 60);
            this.pictureIE.TabIndex = 11;
            // 
            // pictureFF
            // 
            this.pictureFF.EditValue = global::Obrotia.WashAndGo.Properties.Resources.Firefox_small;
            this.pictureFF.Enabled = false;
            this.pictureFF.Location = new System.Drawing.Point(171, 128);
            this.pictureFF.Name = "pictureFF";
            this.pictureFF.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureFF.Properties.Appearance.Options.UseBackColor = true;
            this.pictureFF.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureFF.Properties.ShowMenu = false;
            this.pictureFF.Size = new System.Drawing.Size(55, 60);
            this.pictureFF.TabIndex = 10;
            // 
            // pictureCH
            // 
            this.pictureCH.EditValue = global::Obrotia.WashAndGo.Properties.Resources.Chrome_small;
            this.pictureCH.Enabled = false;
            this.pictureCH.Location = new System.Drawing.Point(248, 128);
            this.pictureCH.Name = "pictureCH";
            this.pictureCH.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureCH.Properties.Appearance.Options.UseBackColor = true;
            this.pictureCH.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureCH.Properties.ShowMenu = false;
            this.pictureCH.Size = new System.Drawing.Size(55, 60);
            this.pictureCH.TabIndex = 9;
            // 
            // chkShowAgain
            // 
            this.chkShowAgain.Location = new System.Drawing.Point(12, 15);
            this.chkShowAgain.Name = "chkShowAgain";
            this.chkShowAgain.Properties.Caption = "Don\'t show this message again";
            this.chkShowAgain.Size = new System.Drawing.Size(361, 18);
            this.chkShowAgain.TabIndex = 24;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.nextButton);
            this.panel2.Controls.Add(this.chkShowAgain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 227);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(578, 46);
            this.panel2.TabIndex = 24;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(447, 8);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(102, 29);
            this.nextButton.TabIndex = 25;
            this.nextButton.Text = "weiter >>";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // BrowserClosingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 273);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowserClosingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WashAndGo";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAgain.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public BrowserClosingForm()
        {
            try
            {
                var entry = ApplicationSettings.SettingsKeeper.GetEntry("ShowBrowserClosingForm");

                // The form is skipped when the entry exists and holds any non-empty value other
                // than bool.TrueString ("True"); for example "false", as written by
                // nextButton_Click, returns here. A missing or empty entry falls through to the
                // browser check.
                if (entry != null && !string.IsNullOrEmpty(entry.Value) && entry.Value != bool.TrueString)
                    return;

                if (hasActiveBrowsers())
                {
                    // Controls are only created when a browser is running, so in every other path
                    // the control fields stay null.
                    InitializeComponent();
                    updateIcons();
                    updateLanguage();
                    // ShowDialog is called inside the constructor, so constructing the form blocks
                    // until the user closes it.
                    ShowDialog();
                }
            }
            catch (Exception e)
            {
                // Any failure, including one raised while the dialog is open, is only logged at
                // debug level and swallowed, so the caller still gets a form object.
                Logger.LogDebug("Error when checking active browsers: " + e.Message);
            }
        }

        private void updateLanguage()
        {
            this.nextButton.Text = LanguageManager.Instance.GetTranslation("BrowserClosingForm.next", "continue >>");
            this.lblHead.Text = LanguageManager.Instance.GetTranslation("Commons.PleaseNote", "Please Note");
            this.lblDesc.Text = LanguageManager.Instance.GetTranslation("BrowserClosingForm.desc", "WashAndGo has noticed that some of your web browsers are currently running. We recommend that you close them now in order to get the best cleaning results.");
            this.chkShowAgain.Text = LanguageManager.Instance.GetTranslation("Commons.ShowAgain", "Don't show this message again");
        }

        /// <summary>
        /// Checks stop at the first running browser, in the order IE, Firefox, Chrome, Opera,
        /// Safari.
        /// </summary>
        private static bool hasActiveBrowsers()
        {
            if (ProcessChecker.IsActive(KnownProcess.InternetExplorer))
                return true;
            if (ProcessChecker.IsActive(KnownProcess.Firefox))
                return true;
            if (ProcessChecker.IsActive(KnownProcess.Chrome))
                return true;
            if (ProcessChecker.IsActive(KnownProcess.Opera))
                return true;
            if (ProcessChecker.IsActive(KnownProcess.Safari))
                return true;

            return false;
        }

        /// <summary>
        /// Every picture starts disabled in InitializeComponent. Each process is queried again
        /// here, so the result can differ from the earlier hasActiveBrowsers check.
        /// </summary>
        private void updateIcons()
        {
            if (ProcessChecker.IsActive(KnownProcess.InternetExplorer))
                pictureIE.Enabled = true;

            if (ProcessChecker.IsActive(KnownProcess.Firefox))
                pictureFF.Enabled = true;

            if (ProcessChecker.IsActive(KnownProcess.Chrome))
                pictureCH.Enabled = true;

            if (ProcessChecker.IsActive(KnownProcess.Opera))
                pictureOP.Enabled = true;

            if (ProcessChecker.IsActive(KnownProcess.Safari))
                pictureSF.Enabled = true;
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // An unchecked box leaves the stored setting as it is, so the form can appear again
            // next time.
            if (chkShowAgain.Checked)
            {
                ApplicationSettings.SettingsKeeper.SetEntry("ShowBrowserClosingForm", "false");
            }

            Close();
        }
    }
}
