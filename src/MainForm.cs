/*
 * Builds the main window: a row of module buttons, a content panel and the application-center
 * start page. The constructor shows the splash screen, applies the stored skin, adds a button for
 * each module that wants one and fills the start page; OnShown then closes the splash. Module
 * screens are created on first use and kept by module ID, so switching back shows the same
 * control. The start page is rebuilt from settings and purchase state on every visit and after
 * each task dialog closes. The options dialog saves its page and reapplies the skin.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AbFlexTrans;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Obrotia.BugreportManager.Forms;
using Obrotia.Info;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo.BuyForms;
using Obrotia.WashAndGo.Properties;

namespace Obrotia.WashAndGo
{
    /// <summary>
    /// Main window: a button per cleaning module, the application center as start page and the
    /// options.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// Created statically, since a crash can come before any MainForm exists.
        /// </summary>
        public static BugReportManager bugReportManager = new BugReportManager();

        /// <summary>
        /// All loaded modules, including those without a button. DisplayPlugin looks them up by ID,
        /// and EasyClean receives the whole list.
        /// </summary>
        private readonly List<IPluginDescription> plugins;
        /// <summary>
        /// Module screens keyed by module ID. DisplayPlugin fills it lazily, and entries are kept
        /// for the life of the form.
        /// </summary>
        private readonly Dictionary<string, Control> pluginControls = new Dictionary<string, Control>();
        /// <summary>
        /// Delegate over DisplayPlugin, called by each module button with its module's ID.
        /// </summary>
        private readonly DisplayPluginInvoker displayPluginInvoker;
        /// <summary>
        /// Delegate over OpenTaskLink, called by each start-page link with its task's index.
        /// </summary>
        private readonly TaskLinkInvoker taskLinkInvoker;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Panel panelContent;
        private DevExpress.XtraEditors.SimpleButton buttonStart;
        private DevExpress.XtraEditors.SimpleButton buttonOptions;
        private System.Windows.Forms.TableLayoutPanel tableTasks;

        public MainForm(List<IPluginDescription> plugins)
        {
            // Shown first so it is visible while the controls and buttons are built. OnShown
            // closes it.
            SplashScreen.ShowSplashScreen();

            this.plugins = plugins;
            displayPluginInvoker = new DisplayPluginInvoker(DisplayPlugin);
            taskLinkInvoker = new TaskLinkInvoker(OpenTaskLink);
            // The skin is set before the controls are created, so they start with it.
            UserLookAndFeel.Default.SetSkinStyle(Constants.SkinName);

            InitializeComponent();
            updateLanguage();

            SplashScreen.SetStatus(LanguageManager.Instance.GetTranslation("MainForm.LoadingPlugins", "Loading plugins..."));
            foreach (IPluginDescription plugin in plugins)
            {
                // Modules with ShowButton off get no button but stay in plugins, so EasyClean
                // still runs them.
                if (!plugin.ShowButton)
                    continue;
                var button = new SimpleButton();
                button.Name = "button" + plugin.PluginID;
                button.Text = plugin.PluginName;
                // The width comes from the module. The height is fixed at 40 to match Start and
                // Options.
                button.Size = new Size(plugin.ButtonWidth, 40);
                // Copied into a local so each button's handler passes its own module's ID.
                string pluginID = plugin.PluginID;
                button.Click += delegate { displayPluginInvoker(pluginID); };
                panelButtons.Controls.Add(button);
            }
            // The designer added Start and Options first. Moving Options to the last index places
            // it after every module button in the flow: Start, then the modules, then Options.
            panelButtons.Controls.SetChildIndex(buttonOptions, panelButtons.Controls.Count - 1);
            // The start page is the first content shown.
            ShowStartPage();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The splash closes here, once the main window is on screen, rather than at the end of
            // the constructor.
            SplashScreen.CloseForm();
        }

        /// <summary>
        /// Starts the updater program beside the exe in the given language.
        /// </summary>
        public static void RunUpdateComponent(LanguageInfo language)
        {
            // Runs the updater from the executable's directory, passing the language name as its
            // only argument.
            Process.Start(Path.Combine(Application.StartupPath, "Updater.exe"), language.Name);
        }

        public static void StartWashAndGoExe()
        {
            // Starts another process of this same executable. The current one keeps running.
            Process.Start(Application.ExecutablePath);
        }

        private void DisplayPlugin(string pluginID)
        {
            IPluginDescription plugin = plugins.Find(p => p.PluginID == pluginID);
            Control control;
            // The first visit creates the screen and caches it. Later visits reuse it, so whatever
            // the user entered on that screen is kept.
            if (!pluginControls.TryGetValue(pluginID, out control))
            {
                control = plugin.CreatePluginControl();
                control.Dock = DockStyle.Fill;
                pluginControls[pluginID] = control;
            }
            // Clear detaches the current screen without disposing it, so cached screens and the
            // task table can be added again later.
            panelContent.Controls.Clear();
            panelContent.Controls.Add(control);
        }

        /// <summary>
        /// Fills the application center: one row per task, read anew on every call.
        /// </summary>
        private void ShowStartPage()
        {
            LanguageManager texts = LanguageManager.Instance;
            var lastClean = ApplicationSettings.SettingsKeeper.GetEntry(CleanupForm.LastCleanKey);
            // A status needs a stored date. A missing entry, or one without a date, reads as "Not
            // cleaned yet".
            string cleanStatus = lastClean != null && lastClean.DateValue.HasValue
                ? string.Format(texts.GetTranslation("MainForm.LastClean", "Last clean: {0}"), lastClean.DateValue.Value)
                : texts.GetTranslation("MainForm.NeverCleaned", "Not cleaned yet");
            // Read on every call, so a purchase made from the task's dialog shows up when the page
            // is refilled.
            bool bought = ProgramManager.InitAutoCheck();
            var tasks = new List<ApplicationCenterTask>();
            // Task 0 is EasyClean. OpenTaskLink depends on this position.
            tasks.Add(new ApplicationCenterTask(texts.GetTranslation("MainForm.StartEasyClean", "Start EasyClean"),
                texts.GetTranslation("MainForm.EasyCleanTask", "EasyClean"), CleanupForm.LastCleanKey, Resources.PerformClean, true, cleanStatus));
            // Task 1 is the purchase offer, and its status text follows the purchase state.
            tasks.Add(new ApplicationCenterTask(texts.GetTranslation("MainForm.BuyFullVersion", "Buy the full version"),
                texts.GetTranslation("MainForm.FullVersionTask", "Full version"), bought, Resources.buy_now, false,
                bought ? texts.GetTranslation("MainForm.FullVersion", "Full version bought") : texts.GetTranslation("MainForm.TestVersion", "Test version")));

            // Disposing a child also removes it from the table, so this loop empties the table and
            // frees the previous rows' controls.
            while (tableTasks.Controls.Count > 0)
                tableTasks.Controls[0].Dispose();
            // One row per task, hidden ones included, so row i always belongs to task i.
            tableTasks.RowCount = tasks.Count;
            for (int i = 0; i < tasks.Count; i++)
            {
                ApplicationCenterTask task = tasks[i];
                // A hidden task leaves its row empty but keeps its index, so later links still map
                // to their own task.
                if (!task.IsVisible)
                    continue;
                // Copied because the for variable is shared across iterations. Without the copy,
                // every link would pass tasks.Count, which is 2 here.
                int taskIndex = i;
                var link = new LinkLabel { Text = task.TaskLink, AutoSize = true };
                link.LinkClicked += delegate { taskLinkInvoker(taskIndex); };
                // Columns: 0 image, 1 bold name, 2 status, 3 alarm indicator named by row, 4 link.
                tableTasks.Controls.Add(new PictureBox { Image = task.TaskImage, Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom }, 0, i);
                tableTasks.Controls.Add(new Label { Text = task.TaskName, AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 1, i);
                tableTasks.Controls.Add(new Label { Text = task.TaskStatus, AutoSize = true }, 2, i);
                tableTasks.Controls.Add(new PictureBox { Name = "alarm" + i, Image = task.TaskAlarmImage, Size = new Size(16, 16) }, 3, i);
                tableTasks.Controls.Add(link, 4, i);
            }
            panelContent.Controls.Clear();
            panelContent.Controls.Add(tableTasks);
        }

        /// <summary>
        /// Task 0 starts EasyClean, task 1 offers the full version; the page is filled again
        /// afterwards.
        /// </summary>
        private void OpenTaskLink(int taskIndex)
        {
            // Index 0 opens a manual EasyClean, neither scheduled nor shutdown. Any other index
            // opens the upgrade offer for a running test.
            Form form = taskIndex == 0 ? (Form)new CleanupForm(plugins, false, false) : new UpgradeForm(true);
            // The dialog is disposed as soon as its modal run returns.
            using (form)
            {
                form.ShowDialog(this);
            }
            // Refilled so a new last-clean time or a purchase appears.
            ShowStartPage();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // The page is rebuilt rather than reused, so its status is current.
            ShowStartPage();
        }

        /// <summary>
        /// Shows the options in a dialog; OK saves them and applies the chosen skin.
        /// </summary>
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // A fresh options page and host dialog are built each time, and both are disposed when
            // the dialog closes, whatever its result.
            using (var options = new WashAndGoOptionsControl())
            using (var dialog = new XtraForm())
            {
                // The right-to-left flow puts Cancel, added first, at the right edge, with OK to
                // its left.
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new SimpleButton { Name = "buttonCancel", Text = LanguageManager.Instance.GetTranslation("Commons.Cancel", "Cancel"), DialogResult = DialogResult.Cancel };
                var ok = new SimpleButton { Name = "buttonOK", Text = LanguageManager.Instance.GetTranslation("Commons.OK", "OK"), DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                options.Dock = DockStyle.Fill;
                dialog.Text = options.optionName;
                dialog.Icon = Icon.FromHandle(((Bitmap)options.optionImage).GetHicon());
                // Sized to the options page plus the button strip, so the page keeps its designed
                // size.
                dialog.ClientSize = new Size(options.Width, options.Height + buttons.Height);
                dialog.StartPosition = FormStartPosition.CenterParent;
                // Enter confirms and Escape cancels through these buttons' DialogResult.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.Controls.Add(options);
                dialog.Controls.Add(buttons);
                // Only OK saves. Cancel, or closing the window, discards every change.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    options.SaveSettings();
                    // Constants.SkinName is read from the settings once, so a new skin shows here
                    // only if SaveSettings also assigns that field.
                    UserLookAndFeel.Default.SetSkinStyle(Constants.SkinName);
                }
            }
        }

        private void updateLanguage()
        {
            // The window title comes from the fixed application title. The button captions are
            // translated.
            Text = StringConstants.ApplicationTitle;
            buttonStart.Text = LanguageManager.Instance.GetTranslation("MainForm.Start", "Start");
            buttonOptions.Text = LanguageManager.Instance.GetTranslation("MainForm.Options", "Options");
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
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOptions = new DevExpress.XtraEditors.SimpleButton();
            this.panelContent = new System.Windows.Forms.Panel();
            this.tableTasks = new System.Windows.Forms.TableLayoutPanel();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonStart);
            this.panelButtons.Controls.Add(this.buttonOptions);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(6);
            this.panelButtons.Size = new System.Drawing.Size(700, 58);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonStart
            // 
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(90, 40);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Image = global::Obrotia.WashAndGo.Properties.Resources.Options;
            this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(110, 40);
            this.buttonOptions.TabIndex = 1;
            this.buttonOptions.Text = "Options";
            this.buttonOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // panelContent
            // 
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 58);
            this.panelContent.Name = "panelContent";
            this.panelContent.Padding = new System.Windows.Forms.Padding(12);
            this.panelContent.Size = new System.Drawing.Size(700, 402);
            this.panelContent.TabIndex = 1;
            // 
            // tableTasks
            // 
            this.tableTasks.AutoSize = true;
            this.tableTasks.ColumnCount = 5;
            this.tableTasks.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableTasks.Name = "tableTasks";
            this.tableTasks.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 460);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelButtons);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WashAndGo";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
