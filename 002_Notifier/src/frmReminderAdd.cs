/*
 * Collects a new reminder's details, checks them and passes the built Reminder to the Reminders
 * data layer. Load fills the category, status, priority and occurrence lists and keeps the snooze
 * list in a field. Each occurrence change rebuilds the snooze binding from that field and shows or
 * hides the start/end date panel. Save then reads either the single due date or the date range,
 * depending on the chosen occurrence. Raising CategoriesChanged reloads the category list through
 * a handler that Load attaches. The web-link editor switches between read-only and edit modes with
 * its three buttons, and keeps the previous text so Cancel can restore it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PayrollSys.Front_End;
using SageCSSDK;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;
using SageCSSDK.Kernal.Suverys;
using DataUtil.DataUtils;

namespace Notifier
{
    public partial class frmReminderAdd : XtraForm
    {
        internal delegate void CategoriesChangedDel();

        /// <summary>
        /// Load attaches a handler that re-reads every category into bsCategories, so raising this
        /// event refreshes the category combo box.
        /// </summary>
        internal event CategoriesChangedDel CategoriesChanged;

        /// <summary>
        /// Set only when Save succeeds and the form has an Owner; in every other case it stays
        /// null.
        /// </summary>
        public Reminder NewReminder { get; private set; }

        private Reminders reminders = new Reminders();
        /// <summary>
        /// Read once at Load. Each occurrence change copies it into a fresh list, so removing an
        /// entry from the binding never changes this array.
        /// </summary>
        private Snooze[] Snoozes;
        private SageCSSDK.Kernal.NotifierFunc.Notifier notifier = new SageCSSDK.Kernal.NotifierFunc.Notifier();
        /// <summary>
        /// Holds the link text from when editing started, so the Cancel button can write it back.
        /// </summary>
        private string CurWeblink;

        public frmReminderAdd()
        {
            InitializeComponent();
            this.Icon = AllResources.notifier;
            // Mono's ComboBox does not follow the position of a list that replaces its data source.
            bsCategories.DataSourceChanged += (s, e) => cboCategory.SelectedIndex = bsCategories.Position;
        }
        
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        internal void FireCategoriesChangedEvent()
        {
            if(this.CategoriesChanged != null)
                this.CategoriesChanged();
        }

        private void frmReminderAdd_Load(object sender, EventArgs e)
        {
            // A new List is bound each time, so DataSourceChanged fires and the constructor's
            // handler selects the current position in the combo box.
            bsCategories.DataSource = new List<Category>(reminders.GetAllReminderCategories());
            CategoriesChanged += () => bsCategories.DataSource = new List<Category>(reminders.GetAllReminderCategories());
            Snoozes = reminders.GetAllReminderSnoozes();
            bsStatus.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(default(Reminders.Status));
            bsPriority.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(default(Reminders.Priority));
            bsOccurrence.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(Reminders.OccurenceType.One_Time);
           
            // Both editors start at the current moment. Save later takes only the date part of
            // deDueDate and only the time part of teDueDate.
            deDueDate.DateTime = DateTime.Now;
            teDueDate.Time = deDueDate.DateTime;
            // Setting the occurrence here runs lueOccurrence_EditValueChanging, which first fills
            // bsSnooze and lays out the panels.
            lueOccurrence.EditValue = Reminders.OccurenceType.One_Time;
            luePriority.EditValue = Reminders.Priority.Default;
        }

        /// <summary>
        /// Each check in turn shows a warning, focuses the offending control and returns without
        /// saving, so only the first problem found is reported.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cboCategory.SelectedItem == null)
            {
                XtraMessageBox.Show(this, "Please select the Category.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                cboCategory.Focus();
                return;
            }
            if (txtSubject.Text.Trim() == String.Empty)
            {
                XtraMessageBox.Show(this, "Please enter the Subject.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                txtSubject.Focus();
                return;
            }
            if (txtDescription.Text.Trim() == String.Empty)
            {
                XtraMessageBox.Show(this, "Please enter the Description.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                txtDescription.Focus();
                return;
            }
            // An empty occurrence lookup counts as One_Time, which matches its "Once" NullText.
            Reminders.OccurenceType occurrence = Reminders.OccurenceType.One_Time;
            if (lueOccurrence.EditValue != null)
                occurrence = (Reminders.OccurenceType)lueOccurrence.EditValue;
            if (occurrence != Reminders.OccurenceType.One_Time)
            {
                if (deOccurrStart.EditValue == null)
                {
                    XtraMessageBox.Show(this, "Please enter the Start Date.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    deOccurrStart.Focus();
                    return;
                }
                if (deOccurrEnd.EditValue == null)
                {
                    XtraMessageBox.Show(this, "Please enter the End Date.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    deOccurrEnd.Focus();
                    return;
                }
                // Compares the full editor values. The time parts are dropped later, when the
                // range is stored.
                if (deOccurrStart.DateTime > deOccurrEnd.DateTime)
                {
                    XtraMessageBox.Show(this, "Start Date is later than End Date.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    deOccurrStart.Focus();
                    return;
                }
            }
            else
            {
                if (deDueDate.EditValue == null)
                {
                    XtraMessageBox.Show(this, "Please enter the Due Date.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    deDueDate.Focus();
                    return;
                }
            }
            // The status editor is hidden in the designer, so this default of Uncomplete is
            // normally what gets saved.
            if (lueStatus.EditValue == null)
            {
                lueStatus.EditValue = Reminders.Status.Uncomplete;
            }

            if (luePriority.EditValue == null)
            {
                XtraMessageBox.Show(this, "Please select the Priority.", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                luePriority.Focus();
                return;
            }

            try
            {
                var newReminder = new Reminder();
                newReminder.CategoryID = cboCategory.SelectedValue.ToString();

                newReminder.SnoozeID = cboSnooze.SelectedValue.ToString();
                newReminder.Complete = 0;
                newReminder.Description = txtDescription.Text.Trim();
                newReminder.Subject = txtSubject.Text.Trim();
                newReminder.Occurrence = occurrence;
                if (occurrence == Reminders.OccurenceType.One_Time)
                {
                    // The day comes from deDueDate and the clock time from teDueDate. For example,
                    // a chosen day plus 14:30:05 stores that day at 14:30:05, and any time held in
                    // deDueDate is discarded.
                    var d = deDueDate.DateTime;
                    var dueDate = new DateTime(d.Year, d.Month, d.Day);
                    dueDate = dueDate.Add(new TimeSpan(teDueDate.Time.Hour, teDueDate.Time.Minute, teDueDate.Time.Second));
                    newReminder.DueDate = dueDate;
                }
                else
                {
                    // Both range ends are cut to midnight. DueDate becomes the start day at the
                    // teDueDate time, and EndDate is pushed to 23:59:59 so the whole last day is
                    // included.
                    newReminder.StartDate = new DateTime(deOccurrStart.DateTime.Year, deOccurrStart.DateTime.Month, deOccurrStart.DateTime.Day);
                    newReminder.EndDate = new DateTime(deOccurrEnd.DateTime.Year, deOccurrEnd.DateTime.Month, deOccurrEnd.DateTime.Day);
                    newReminder.DueDate = newReminder.StartDate.Add(new TimeSpan(teDueDate.Time.Hour, teDueDate.Time.Minute, teDueDate.Time.Second));
                    newReminder.EndDate = newReminder.EndDate.Add(new TimeSpan(23, 59, 59));
                }
                newReminder.Status = (Reminders.Status)lueStatus.EditValue;
                newReminder.Priority = (Reminders.Priority)luePriority.EditValue;
                // Replaces the 0 set above with the spin editor's value, which MaxValue limits to
                // 100, narrowed to short.
                newReminder.Complete = (short)seComplete.Value;
                newReminder.Link = hleWebLink.Text;
                reminders.AddReminder(newReminder);
                XtraMessageBox.Show(this, "Reminder Successfully Added", "Save Reminder", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Without an owner, the form stays open after a successful save and NewReminder
                // stays null. With an owner, setting DialogResult closes the form when it is shown
                // as a dialog.
                if (Owner != null)
                {
                    base.DialogResult = DialogResult.OK;
                    NewReminder = newReminder;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or adding the reminder leaves the form open with its
                // inputs intact.
                XtraMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void btnAddCategory_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            frmCategory test = new frmCategory(this, null);
            test.ShowDialog(this);
            test.Dispose();
        }

        private void btnEditCategory_Click(object sender, EventArgs e)
        {
            // The Edit button is disabled for Static categories and when nothing is selected, so
            // this cast normally sees an editable category.
            frmCategory test = new frmCategory(this, (Category)cboCategory.SelectedItem);
            test.ShowDialog(this);
            test.Dispose();
        }

        private void cboCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            // An "as" cast that gives null is not guarded here. The items come from bsCategories,
            // which only ever holds Category objects.
            if (cboCategory.SelectedItem != null)
            {
                var category = cboCategory.SelectedItem as Category;
                btnEditCategory.Enabled = !category.Static;
            }
            else
                btnEditCategory.Enabled = false;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Shows the run result as text with underscores removed, so a value named A_B appears
            // as AB.
            txtRun.Text = notifier.RunNotifier().ToString().Replace("_", String.Empty);
        }

        /// <summary>
        /// Stores the incoming value back as Reminders.Status, so EditValue holds that enum type
        /// for the cast in btnSave_Click.
        /// </summary>
        private void lueStatus_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var val = (Reminders.Status)e.NewValue;
            e.NewValue = val;
           
        }

        /// <summary>
        /// Stores the value back as Reminders.Priority, so that type is what btnSave_Click reads.
        /// </summary>
        private void luePriority_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var val = (Reminders.Priority)e.NewValue;
            e.NewValue = val;
        }

        /// <summary>
        /// Stores the value back as the occurrence enum, then rebuilds the snooze list from the
        /// full array so each change starts from every entry.
        /// </summary>
        private void lueOccurrence_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var val = (Reminders.OccurenceType)e.NewValue;
            e.NewValue = val;
            bsSnooze.DataSource = new List<Snooze>(Snoozes);
            if (val == Reminders.OccurenceType.One_Time)
            {
                pnlOccurrence.Visible = false;
                pnlReminder.Location = new System.Drawing.Point(12, 264);

                // A one-time reminder drops the first snooze entry and lets the user choose from
                // the rest.
                bsSnooze.RemoveAt(0);
                cboSnooze.Enabled = true;
            }
            else
            {
                pnlOccurrence.Visible = true;
                // A recurring reminder shows the date-range panel in the due-date panel's place.
                // It keeps the full snooze list but disables the combo box, so position 0, the
                // first entry, stays selected.
                pnlOccurrence.Location = pnlDueDate.Location;
                pnlReminder.Location = new System.Drawing.Point(12, 264);
                cboSnooze.Enabled = false;
            }
            // Mono's ComboBox does not follow the position of a list that replaces its data source.
            cboSnooze.SelectedIndex = bsSnooze.Position;
        }

        /// <summary>
        /// The Test button is hidden in the designer.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            this.SendSurveys();
        }

        /// <summary>
        /// Builds a Survey dataset with one application row and two company rows, then submits it
        /// through SurveyComm.
        /// </summary>
        private void AddSurvey()
        {

            SageCSSDK.Kernal.Suverys.Survey xml = new Survey();
            SurveyComm service = new SurveyComm();
            Survey.ApplicationSurveyDataTable AppTable = xml.ApplicationSurvey;
            Survey.CompaniesDataTable Companies = xml.Companies;

            AppTable.AddApplicationSurveyRow("GHDGHHGHJ", 100, 2, "Sample Tester", "10.3.5.6", "Comment1", "Comment2");
            Companies.AddCompaniesRow(1, "SampleCompanyID1", "632472364", 2, 1, 1, 1, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, "Comment1", null);
            Companies.AddCompaniesRow(1, "SampleCompanyID2", "324412345", 1, 2, 2, 0, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, "Comment1", "Comment2");

            service.AddApplicationSurvey("SURVEY_KEY_PLACEHOLDER", xml);
        }

        /// <summary>
        /// Fetches pending surveys and posts the application and salary parts to Globals.ServerUrl,
        /// each only when its table has rows.
        /// </summary>
        private void SendSurveys()
        {
            SurveyComm service=new SurveyComm();
            var uri = Globals.ServerUrl;
            Survey xml=new Survey();
            try
            {
                xml = service.GetSurveys();
                // Copied before the first send, and the salary send uses this copy, so it receives
                // the dataset as it was fetched.
                var xmlCopy = xml.Copy();
                if (xml.ApplicationSurvey.Rows.Count>0)
                     service.SendApplicationSurvey(uri, xml);

                xml = (Survey) xmlCopy;
                if (xml.SalarySurvey.Rows.Count > 0)
                    service.SendSalarySurvey(uri, xml);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// With an owner, setting DialogResult ends the dialog; a form with no owner is closed
        /// directly.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                base.DialogResult = DialogResult.Cancel;
                return;
            }
            this.Close();
        }

        /// <summary>
        /// In edit mode the text style is Standard, and marking the event handled stops the link
        /// from opening while it is being typed.
        /// </summary>
        private void hleWebLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            if (hleWebLink.Properties.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.Standard)
                e.Handled = true;
        }

        /// <summary>
        /// Buttons 0, 1 and 2 are Edit, Save and Cancel, in the order set in the designer. Save and
        /// Cancel both return the editor to read-only mode, but only Cancel restores CurWeblink.
        /// Saved text stays in hleWebLink.Text for btnSave_Click to store.
        /// </summary>
        private void hleWebLink_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Caption == "Edit")
            {
                CurWeblink = hleWebLink.Text;
                hleWebLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                hleWebLink.Properties.Buttons[0].Visible = false;
                hleWebLink.Properties.Buttons[1].Visible = true;
                hleWebLink.Properties.Buttons[2].Visible = true;
            }
            else
            {
                hleWebLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                hleWebLink.Properties.Buttons[0].Visible = true;
                hleWebLink.Properties.Buttons[1].Visible = false;
                hleWebLink.Properties.Buttons[2].Visible = false;
                if (e.Button.Caption == "Cancel")
                    hleWebLink.Text = CurWeblink;
            }
        }
    }
}
