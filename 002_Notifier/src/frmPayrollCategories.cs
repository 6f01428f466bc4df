/*
 * Lists the reminder categories marked Static by CategoryName. They are read from Reminders when
 * the form loads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;

namespace Notifier
{
    /// <summary>The Static Payroll Categories window: the reminder categories whose Static is set.</summary>
    public class frmPayrollCategories : XtraForm
    {
        internal readonly ListBox lstCategories = new ListBox { Dock = DockStyle.Fill, DisplayMember = "CategoryName" };

        public frmPayrollCategories()
        {
            Text = "Static Payroll Categories";
            Size = new Size(320, 300);
            Controls.Add(lstCategories);
            Load += (s, e) =>
            {
                // The returned categories are copied into a List so FindAll can filter them. An
                // empty result leaves the list box empty.
                List<Category> statics = new List<Category>(new Reminders().GetAllReminderCategories()).FindAll(c => c.Static);
                lstCategories.DataSource = statics;
            };
        }
    }
}
