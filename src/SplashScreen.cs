/*
 * Shows a borderless, topmost splash window with a logo and a status line on a thread of its own
 * while the program loads. ShowSplashScreen starts that thread and waits until the static
 * frmSplash is set. SetStatus and CloseForm then reach the window from other threads through
 * Invoke. A 20 ms timer fades the window in, and once CloseForm sets isClosing, the timer fades it
 * out and closes it, which ends Application.Run on the splash thread.
 */
using System.Windows.Forms;
using System;

namespace Obrotia.WashAndGo
{
    public class SplashScreen : Form
    {
        private Label lblStatus;
        private System.ComponentModel.IContainer components;
        private Timer timerOpacity;
        private PictureBox pictureBox1;

        private static SplashScreen frmSplash;
        private static System.Threading.Thread ms_oThread = null;

        #region Public Methods
        public static SplashScreen SplashForm
        {
            get { return frmSplash; }
        }

        public SplashScreen()
        {
            InitializeComponent();
            
            Control.CheckForIllegalCrossThreadCalls = false;

            timerOpacity.Enabled = true;
        }

        private static void ShowForm()
        {
            SplashScreen splash = new SplashScreen();
            // The window is made on this thread, so the other threads can Invoke on it.
            IntPtr handle = splash.Handle;
            // Set only after the handle exists, so the wait in ShowSplashScreen ends only once
            // Invoke can reach the window.
            frmSplash = splash;
            Application.Run(frmSplash);
        }

        public static void CloseForm()
        {
            // Only starts the fade-out on the splash thread; the window itself closes on a later
            // timer tick.
            frmSplash.Invoke(new MethodInvoker(delegate
            {
                frmSplash.isClosing = true;
                frmSplash.timerOpacity.Enabled = true;
            }));
        }

        public static void ShowSplashScreen()
        {
            if (frmSplash != null)
                return;

            ms_oThread = new System.Threading.Thread(new System.Threading.ThreadStart(SplashScreen.ShowForm));
            // A background thread does not keep the process running once the other threads have
            // ended.
            ms_oThread.IsBackground = true;
            ms_oThread.Start();
            while (frmSplash == null)
                System.Threading.Thread.Sleep(10);
        }

        public static void SetStatus(string newStatus)
        {
            if (frmSplash == null)
                return;

            frmSplash.Invoke(new MethodInvoker(delegate { frmSplash.lblStatus.Text = newStatus; }));
        }
        #endregion

        #region Event Handlers
        private void timerOpacity_Tick(object sender, EventArgs e)
        {
            // Fading in adds 0.05 per 20 ms tick from 0, so after about 19 ticks, near 0.4 s, the
            // opacity reaches 0.95, the timer stops and this same tick lifts it to full.
            if (Opacity >= 0.95 && !isClosing)
            {
                timerOpacity.Enabled = false;
            }
            if(isClosing && Opacity <= 0.05)
            {
                Close();
                return;
            }
            if (!isClosing)
                Opacity += 0.05;
            else
                Opacity -= 0.05;

            this.Activate();
            
        }
        #endregion

        bool isClosing;
        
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.lblStatus = new System.Windows.Forms.Label();
            this.timerOpacity = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.White;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(22, 135);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(139, 15);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Loading Language...";
            // 
            // timerOpacity
            // 
            this.timerOpacity.Interval = 20;
            this.timerOpacity.Tick += new System.EventHandler(this.timerOpacity_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::Obrotia.WashAndGo.Properties.Resources._6th_logo_try2;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(427, 186);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // SplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(427, 186);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreen";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
