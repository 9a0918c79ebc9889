// Stand-in for the AbLiteRegistration sign-in service: asks for an e-mail address while no
// registration is stored for the manager id, and stores it. A registration unlocks nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using AbFlexTrans;
using AbSettingsKeeper;

namespace AbLiteRegistration
{
    public static class LiteRegistrationDefaultGUI
    {
        public static void ShowRegistrationDialogIfNecessary(LanguageInfo language, SettingsKeeper settingsKeeper, string managerId)
        {
            string key = "AbLiteRegistration." + managerId;
            if (settingsKeeper.GetEntry(key) != null)
                return;
            using (var form = new RegistrationForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                    settingsKeeper.SetEntry(key, form.EMail);
            }
        }
    }

    public class RegistrationForm : Form
    {
        private readonly TextBox textEMail = new TextBox { Name = "textEMail", Location = new Point(12, 40), Width = 300 };

        public RegistrationForm()
        {
            LanguageManager texts = LanguageManager.Instance;
            Text = texts.GetTranslation("Registration.Title", "Registration");
            ClientSize = new Size(324, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            var label = new Label { Text = texts.GetTranslation("Registration.EMail", "Register for free with your e-mail address:"), Location = new Point(12, 12), AutoSize = true };
            var register = new Button { Name = "buttonRegister", Text = texts.GetTranslation("Registration.Register", "Register"), Location = new Point(126, 72), Width = 90 };
            var later = new Button { Name = "buttonLater", Text = texts.GetTranslation("Registration.Later", "Later"), Location = new Point(222, 72), Width = 90, DialogResult = DialogResult.Cancel };
            register.Click += Register_Click;
            Controls.AddRange(new Control[] { label, textEMail, register, later });
            CancelButton = later;
        }

        public string EMail
        {
            get { return textEMail.Text.Trim(); }
        }

        private void Register_Click(object sender, EventArgs e)
        {
            if (EMail.Length == 0)
            {
                MessageBox.Show(LanguageManager.Instance.GetTranslation("Registration.EMailMissing", "Please enter your e-mail address."), Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
