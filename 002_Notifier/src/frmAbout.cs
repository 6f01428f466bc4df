/*
 * Shows a fixed dialog with the main window title and the library version, read once when the form
 * is built.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SageCSSDK;
using SageCSSDK.Kernal.UtilityCls;

namespace Notifier
{
    /// <summary>The program's name and the connected-services library's version.</summary>
    public class frmAbout : XtraForm
    {
        internal readonly LabelControl lblName = new LabelControl { Location = new Point(12, 12) };
        internal readonly LabelControl lblVersion = new LabelControl { Location = new Point(12, 36) };

        public frmAbout()
        {
            Text = "About";
            ClientSize = new Size(300, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            lblName.Text = APIEx.MainProcWindowTitle;
            lblVersion.Text = "Library version " + LibUtility.CurrentLibVersion;
            // Because DialogResult is set on the button, a modal showing closes on a click without
            // a handler. AcceptButton makes Enter do the same.
            SimpleButton btnOk = new SimpleButton { Text = "OK", Location = new Point(212, 64), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lblName, lblVersion, btnOk });
            AcceptButton = btnOk;
        }
    }
}
