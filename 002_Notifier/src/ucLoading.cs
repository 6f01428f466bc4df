/*
 * A user control with a picture and a label, where the label text also serves as a format template
 * for a loading percentage. DisplayText replaces the template and shows it unformatted.
 * PercentChanged fills the stored template with the number given.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Notifier
{
    public partial class ucLoading : XtraUserControl
    {
        string initialTxt = "";
        public string DisplayText 
        {
            get { return initialTxt; }
            set
            {
                initialTxt = value;
                labelControl1.Text = value;
            }
        }

        public Image PicImage
        {
            get
            {
                return pictureBox1.Image;
            }
            set
            {
                pictureBox1.Image = value;
            }
        }

        public ucLoading()
        {
            InitializeComponent();
            // Keeps the designer text as the starting template, so PercentChanged works even if
            // DisplayText is never set.
            initialTxt = labelControl1.Text;
        }

        public void PercentChanged(int per)
        {
            // With the default template and per = 40 the label reads "Please Wait Loading... 40%";
            // a template without {0} is shown unchanged.
            labelControl1.Text = string.Format(initialTxt, per);
        }
    }
}
