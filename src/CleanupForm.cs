/*
 * Runs an EasyClean pass over a list of cleaning modules in one window. The constructor applies
 * the stored skin and builds the controls. Once the window is shown, every module is analysed;
 * with AutoClean on it cleans straight away, otherwise the Clean button starts it. Both passes go
 * through ShowResults, which replaces the list with each module's lines and counts them. Cleaning
 * stores the current time under LastCleanKey for the start page. The scheduled and shutdown flags
 * decide whether the window then closes itself and whether the computer shuts down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using AbFlexTrans;
using AbSettingsKeeper;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo.Commons.GUI;

namespace Obrotia.WashAndGo
{
    /// <summary>
    /// EasyClean: analyses every plugin, then cleans at once with AutoClean on, else on the
    /// user's click.
    /// </summary>
    public class CleanupForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings key of the time of the last clean, read by the EasyClean application-center task.
        /// </summary>
        public const string LastCleanKey = "EasyClean.LastClean";

        /// <summary>
        /// Modules to analyse and clean, in the order their results are listed.
        /// </summary>
        private readonly List<IPluginDescription> plugins;
        /// <summary>
        /// Set for an unattended start, so the window closes itself after cleaning.
        /// </summary>
        private readonly bool scheduled;
        /// <summary>
        /// Set for a start that ends by shutting the computer down. It also closes the window.
        /// </summary>
        private readonly bool shutdown;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private System.Windows.Forms.ListBox listResults;
        private System.Windows.Forms.Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton buttonClean;
        private DevExpress.XtraEditors.SimpleButton buttonClose;

        public CleanupForm(List<IPluginDescription> plugins, bool scheduled, bool shutdown)
        {
            // Applied before InitializeComponent so the controls are created with the stored skin.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(Constants.SkinName);
            // Shows itself only while a browser runs, and returns once the user closed it.
            new BrowserClosingForm();

            this.plugins = plugins;
            this.scheduled = scheduled;
            this.shutdown = shutdown;
            InitializeComponent();
            // Replaces the designer's English captions with translations. It needs the controls
            // that InitializeComponent created.
            updateLanguage();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Analysis waits until the window is visible and runs on the UI thread, so the window
            // appears first but takes no input until every module has returned.
            Analyse();

            // Read as WashAndGoOptionsControl reads it: any stored value but "FALSE" is on.
            SettingEntry autoClean = ApplicationSettings.SettingsKeeper.GetEntry("EasyClean.AutoClean");
            // A missing entry leaves AutoClean off. The comparison ignores case, so "false" or
            // "False" means off, while "True" or "1" means on.
            if (autoClean != null && autoClean.Value.ToUpper() != "FALSE")
                Clean();
        }

        /// <summary>
        /// Dry run: lists what each module would remove, without cleaning anything.
        /// </summary>
        private void Analyse()
        {
            ShowResults(plugin => plugin.Analyse(), "CleanupForm.Found", "{0} items found.");
        }

        /// <summary>
        /// Lists what every plugin returns, and the count in the status line.
        /// </summary>
        private void ShowResults(Func<IPluginDescription, List<string>> run, string statusKey, string statusText)
        {
            // Cleared first, so the clean results replace the analysis results rather than being
            // added to them.
            listResults.Items.Clear();
            foreach (IPluginDescription plugin in plugins)
            {
                foreach (string item in run(plugin))
                    listResults.Items.Add(plugin.PluginName + ": " + item);
            }
            // The count is the total number of lines across all modules. For example, two modules
            // returning 3 and 2 items give "5 items found.", so the translated text must keep its
            // {0} slot.
            lblStatus.Text = string.Format(LanguageManager.Instance.GetTranslation(statusKey, statusText), listResults.Items.Count);
        }

        /// <summary>
        /// Cleans, records the time, and with a scheduled or shutdown start closes the window;
        /// a shutdown start then shuts the computer down.
        /// </summary>
        private void Clean()
        {
            // Disabled first so a second click cannot start another pass. Nothing here enables it
            // again.
            buttonClean.Enabled = false;
            ShowResults(plugin => plugin.Clean(), "CleanupForm.Cleaned", "{0} items cleaned.");
            // Stored only after every module has run, so a pass that throws records no time.
            // MainForm reads this key for its last-clean status.
            ApplicationSettings.SettingsKeeper.SetEntry(LastCleanKey, DateTime.Now);

            // "/s /t 0" asks for an immediate shutdown, and the window is closed right after it
            // starts.
            if (shutdown)
                Process.Start("shutdown", "/s /t 0");
            // A manual start, with both flags false, keeps the window open so the user can read
            // the cleaned list.
            if (scheduled || shutdown)
                Close();
        }

        private void buttonClean_Click(object sender, EventArgs e)
        {
            Clean();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void updateLanguage()
        {
            Text = LanguageManager.Instance.GetTranslation("CleanupForm.Title", "WashAndGo EasyClean");
            buttonClean.Text = LanguageManager.Instance.GetTranslation("CleanupForm.Clean", "Clean");
            buttonClose.Text = LanguageManager.Instance.GetTranslation("CleanupForm.Close", "Close");
        }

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
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.listResults = new System.Windows.Forms.ListBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClean = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(8);
            this.lblStatus.TabIndex = 0;
            // 
            // listResults
            // 
            this.listResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listResults.Name = "listResults";
            this.listResults.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClean);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(520, 46);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonClean
            // 
            this.buttonClean.Location = new System.Drawing.Point(300, 8);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.Size = new System.Drawing.Size(102, 29);
            this.buttonClean.TabIndex = 0;
            this.buttonClean.Text = "Clean";
            this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(408, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(102, 29);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // CleanupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 340);
            this.Controls.Add(this.listResults);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.panelButtons);
            this.Name = "CleanupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WashAndGo EasyClean";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
