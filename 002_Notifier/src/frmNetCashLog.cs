using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Notifier.UserControls;

namespace Notifier
{
    /// <summary>
    /// The Netcash logs: the account, credit-check and ID verification logs on their own tabs. Opened bare it
    /// shows every product's rows; LoadNetcahLogWind shows and loads the log a code names (ACCLOG, CCLOG,
    /// IDVERLOG), for every product or for one.
    /// </summary>
    public class frmNetCashLog : XtraForm
    {
        internal readonly TabControl tabLogs = new TabControl { Dock = DockStyle.Fill };
        internal readonly ctrlNetCashAccLog accLog = new ctrlNetCashAccLog { Dock = DockStyle.Fill, DisplayText = "Account Logs" };
        internal readonly ctrlNetCashCCheckLog ccLog = new ctrlNetCashCCheckLog { Dock = DockStyle.Fill, DisplayText = "Credit Check Logs" };
        internal readonly ctrlNetCashIDVerLog idLog = new ctrlNetCashIDVerLog { Dock = DockStyle.Fill, DisplayText = "ID Verification Logs" };

        public frmNetCashLog()
        {
            Text = "Netcash Services";
            Size = new Size(960, 600);
            foreach (Control log in new Control[] { accLog, ccLog, idLog })
            {
                TabPage page = new TabPage(((ILogControl)log).DisplayText);
                page.Controls.Add(log);
                tabLogs.TabPages.Add(page);
            }
            Controls.Add(tabLogs);
            Load += (s, e) => { accLog.LoadData(); ccLog.LoadData(); idLog.LoadData(); };
        }

        private ILogControl Show(string code)
        {
            ILogControl log = code == "CCLOG" ? (ILogControl)ccLog : code == "IDVERLOG" ? (ILogControl)idLog : accLog;
            tabLogs.SelectedTab = (TabPage)((Control)log).Parent;
            return log;
        }

        public void LoadNetcahLogWind(string code)
        {
            Show(code).LoadData();
        }

        public void LoadNetcahLogWind(string code, int productID)
        {
            Show(code).LoadData(productID);
        }
    }
}
