/*
 * Shows a fixed message pointing the user to their payroll software provider, with an OK button
 * that closes a modal showing through its DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Notifier
{
    /// <summary>Contact Us (its menu item is hidden).</summary>
    public class frmContact : XtraForm
    {
        public frmContact()
        {
            Text = "Contact Us";
            ClientSize = new Size(300, 80);
            Controls.Add(new LabelControl { Text = "Please contact your payroll software provider.", Location = new Point(12, 12) });
            SimpleButton btnOk = new SimpleButton { Text = "OK", Location = new Point(212, 44), DialogResult = DialogResult.OK };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
