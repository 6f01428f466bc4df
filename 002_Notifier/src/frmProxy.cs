/*
 * Edits the proxy address, user and password held in Settings.CurrentSettings. The fields are
 * filled on Load and written back only on OK, which saves the whole settings object through
 * Settings.UpdateSettings before closing. Cancel or Escape leaves the settings untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SageCSSDK.Kernal.NotifierFunc;

namespace Notifier
{
    /// <summary>The proxy settings every server call uses (an empty address means no proxy).</summary>
    public class frmProxy : XtraForm
    {
        internal readonly TextEdit txtAddress = new TextEdit { Location = new Point(130, 12), Width = 200 };
        internal readonly TextEdit txtUser = new TextEdit { Location = new Point(130, 40), Width = 200 };
        internal readonly TextEdit txtPassword = new TextEdit { Location = new Point(130, 68), Width = 200, UseSystemPasswordChar = true };
        internal readonly SimpleButton btnOk = new SimpleButton { Text = "OK", Location = new Point(174, 100) };
        internal readonly SimpleButton btnCancel = new SimpleButton { Text = "Cancel", Location = new Point(255, 100), DialogResult = DialogResult.Cancel };

        public frmProxy()
        {
            Text = "Proxy Settings";
            ClientSize = new Size(344, 134);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new LabelControl { Text = "Address (host:port)", Location = new Point(8, 15) });
            Controls.Add(new LabelControl { Text = "User", Location = new Point(8, 43) });
            Controls.Add(new LabelControl { Text = "Password", Location = new Point(8, 71) });
            Controls.AddRange(new Control[] { txtAddress, txtUser, txtPassword, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Load += (s, e) =>
            {
                txtAddress.Text = Settings.CurrentSettings.ProxyAddress;
                txtUser.Text = Settings.CurrentSettings.ProxyUser;
                txtPassword.Text = Settings.CurrentSettings.ProxyPassword;
            };
            btnOk.Click += btnOk_Click;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Address and user are trimmed, so spaces alone become an empty address. The password
            // is kept exactly as typed, spaces included.
            Settings.CurrentSettings.ProxyAddress = txtAddress.Text.Trim();
            Settings.CurrentSettings.ProxyUser = txtUser.Text.Trim();
            Settings.CurrentSettings.ProxyPassword = txtPassword.Text;
            // The edited CurrentSettings object is itself passed in. If the save throws, the
            // dialog stays open, but CurrentSettings already holds the new values.
            Settings.UpdateSettings(Settings.CurrentSettings);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
