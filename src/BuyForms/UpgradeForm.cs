/*
 * Offers the full version in a fixed dialog whose texts depend on whether the test period is still
 * running. The constructor first builds the controls, then fills each label and button from the
 * translation manager, with English fallbacks. The buy button opens the shop with the escaped
 * affiliate appended and closes the dialog. The other button only closes it. MainForm shows it
 * modally inside a using block.
 */
using System;
using System.Diagnostics;
using AbFlexTrans;
using Obrotia.Info;

namespace Obrotia.WashAndGo.BuyForms
{
    /// <summary>
    /// Offer of the full version, while the test runs (after EasyClean) or once it is over.
    /// </summary>
    public class UpgradeForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The shop's address; the affiliate is appended.
        /// </summary>
        public const string ShopAddress = "https://shop.obrotia.example/washandgo?affiliate=";

        /// <summary>
        /// Designer container. InitializeComponent never assigns it, so Dispose finds it null here.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl lblHead;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.SimpleButton buttonBuy;
        private DevExpress.XtraEditors.SimpleButton buttonClose;

        /// <summary>
        /// testRunning selects one of two offers: true for the reminder during the test, false once
        /// the trial is over.
        /// </summary>
        public UpgradeForm(bool testRunning)
        {
            // Must come first, because the labels and buttons filled below exist only after this
            // call.
            InitializeComponent();
            Text = StringConstants.ApplicationTitle;
            lblHead.Text = LanguageManager.Instance.GetTranslation("UpgradeForm.Head", "Get the full version");
            lblDesc.Text = testRunning
                ? LanguageManager.Instance.GetTranslation("UpgradeForm.TestRunning", "You are using the test version. Buy the full version to keep WashAndGo after the test period.")
                : LanguageManager.Instance.GetTranslation("UpgradeForm.TestOver", "Your test period is over. Buy the full version to go on using WashAndGo.");
            buttonBuy.Text = LanguageManager.Instance.GetTranslation("UpgradeForm.Buy", "Buy now");
            // While the test runs, the second button lets the user go on testing. After the trial
            // it can only close the dialog, and it reuses the translation key of CleanupForm's
            // Close button.
            buttonClose.Text = testRunning
                ? LanguageManager.Instance.GetTranslation("UpgradeForm.Continue", "Continue test")
                : LanguageManager.Instance.GetTranslation("CleanupForm.Close", "Close");
        }

        private void buttonBuy_Click(object sender, EventArgs e)
        {
            // Escaping keeps the affiliate a single query value. For example, "a b&c" becomes
            // "a%20b%26c", so a space or an ampersand cannot split the query.
            string address = ShopAddress + Uri.EscapeDataString(CheckInitAuto.affiliate);
            // Mono opens no address by itself: there the system's browser opener is asked.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", address);
            else
                Process.Start(address);
            // The offer closes once the shop page has been requested, and control returns to
            // whoever showed the dialog.
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Frees the designer components when disposing. The base call runs in both modes.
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHead = new DevExpress.XtraEditors.LabelControl();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.buttonBuy = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Obrotia.WashAndGo.Properties.Resources.buy_now;
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblHead
            // 
            this.lblHead.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblHead.Appearance.Options.UseFont = true;
            this.lblHead.Location = new System.Drawing.Point(96, 16);
            this.lblHead.Name = "lblHead";
            this.lblHead.TabIndex = 1;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDesc.Location = new System.Drawing.Point(96, 44);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(340, 52);
            this.lblDesc.TabIndex = 2;
            // 
            // buttonBuy
            // 
            this.buttonBuy.Location = new System.Drawing.Point(226, 112);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(102, 29);
            this.buttonBuy.TabIndex = 3;
            this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(334, 112);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(102, 29);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 156);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.buttonBuy);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
