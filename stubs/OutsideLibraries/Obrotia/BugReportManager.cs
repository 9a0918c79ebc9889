// Stand-in for the Obrotia.BugreportManager library: shows the exception's message and stack
// trace and logs the report.
using System;
using System.Drawing;
using System.Windows.Forms;
using Obrotia.Logging;

namespace Obrotia.BugreportManager.Forms
{
    public class BugReportManager
    {
        public void Show(Exception exception)
        {
            string report = exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace;
            Logger.LogError("BugReport", exception.Message, exception.StackTrace);
            using (var form = new Form { Text = "Bug report", ClientSize = new Size(520, 300), StartPosition = FormStartPosition.CenterScreen })
            {
                var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = report };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog();
            }
        }
    }
}
