/*
 * Edits a Reminder that the caller places in bsReminder.DataSource before the form loads, and
 * closes with OK for Save, Yes for Snooze, No for Dismiss, or Cancel through the cancel button.
 * Load shows the time until the next run and lays out the panels for the reminder's occurrence
 * type. ShowReminder is called again whenever the occurrence lookup changes. Save checks the dates
 * and normalises them before closing, and the link editor switches between displaying the link and
 * editing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;

namespace Notifier
{
    public partial class frmReminderPopup : XtraForm
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public frmReminderPopup()
        {
            InitializeComponent();
            this.Icon = AllResources.notifier;
        }

        #region Event Handlers

        private void frmReminderPopup_Load(object sender, EventArgs e)
        {
            // The cast throws unless a Reminder was assigned as the data source before the form
            // loads.
            var reminder = (Reminder)bsReminder.DataSource;
            var td = reminder.RunsInNextTimeSpan;
            // Days are whole days truncated from TotalDays, while Hours and Minutes are the
            // remaining parts, so 1 day 3 h 20 min shows as "1Days, 3Hours, 20Min".
            lblRunsIn.Text = string.Format("{0}Days, {1}Hours, {2}Min", Math.Truncate(td.TotalDays),td.Hours,td.Minutes);
            ShowReminder(reminder.Occurrence);

            // Removing this entry shortens bsSnooze, so lueSnooze.ItemIndex later indexes into the
            // shortened list.
            if (reminder.Occurrence == Reminders.OccurenceType.One_Time)
            {
                //Hide the first Snooze option for Reminders
                bsSnooze.RemoveAt(0);
            }
        }

        private void lueStatus_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Casting and reassigning makes the bound Status property receive the enum type rather
            // than the raw lookup value. The cast throws on null or on another boxed type.
            var value = (Reminders.Status) e.NewValue;
            e.NewValue = value;
        }

        private void luePriority_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var value = (Reminders.Priority)e.NewValue;
            e.NewValue = value;
        }

        private void lueOccurrence_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var value = (Reminders.OccurenceType)e.NewValue;
            e.NewValue = value;
            // The panels are re-laid out as soon as the user picks a different occurrence.
            ShowReminder(value);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var reminder = (Reminder)bsReminder.DataSource;
            // The Snooze object is taken from the list at the lookup's selected row index.
            reminder.Snooze = (Snooze) bsSnooze[lueSnooze.ItemIndex];

            if ((Reminders.OccurenceType)((Reminders.EnumClass) bsOccurence[lueOccurrence.ItemIndex]).Value != Reminders.OccurenceType.One_Time)
            {
                if (deOccurrStart.DateTime > deOccurrEnd.DateTime)
                {
                    MessageBox.Show(this, "Start Date is later than End Date", "Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Both dates are cut to midnight. The end date is then pushed to 23:59:59, so the
                // end day itself counts, for example 5 Mar becomes 5 Mar 23:59:59.
                reminder.StartDate = new DateTime(deOccurrStart.DateTime.Year, deOccurrStart.DateTime.Month, deOccurrStart.DateTime.Day);
                reminder.EndDate = new DateTime(deOccurrEnd.DateTime.Year, deOccurrEnd.DateTime.Month, deOccurrEnd.DateTime.Day);
                reminder.EndDate = reminder.EndDate.Add(new TimeSpan(23, 59, 59));

                // The due time of day is kept but moved onto the start date, so a start of 1 Mar
                // with a due time of 14:30 gives 1 Mar 14:30.
                reminder.DueDate = reminder.StartDate.Add(new TimeSpan(reminder.DueDate.Hour, reminder.DueDate.Minute, reminder.DueDate.Second));
            }
            else
            {
                // A one-time reminder must be due after the current time.
                if (reminder.DueDate <= DateTime.Now)
                {
                    MessageBox.Show(this, "Due Date is earlier than the currrent Date/Time", "Reminder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnSnooze_Click(object sender, EventArgs e)
        {
            var reminder = (Reminder)bsReminder.DataSource;
            reminder.Snooze = (Snooze) bsSnooze[lueSnooze.ItemIndex];
            DialogResult = DialogResult.Yes;
        }

        private void btnDismiss_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The one-time layout hides the occurrence panel and lifts pnlReminder to 202. The
        /// recurring layout places the occurrence panel over the due-date panel's location and
        /// moves pnlReminder down to 228.
        /// </summary>
        private void ShowReminder(Reminders.OccurenceType occurrence)
        {
            var reminder = (Reminder)bsReminder.DataSource;

            if (occurrence == Reminders.OccurenceType.One_Time)
            {
                pnlOccurrence.Visible = false;
                pnlReminder.Location = new Point(10, 202);
            }
            else
            {
                pnlOccurrence.Visible = true;
                pnlOccurrence.Location = pnlDueDate.Location;
                pnlReminder.Location = new Point(10, 228);

                // A MinValue start date means no range has been stored yet, so both dates default
                // to today.
                if (reminder.StartDate == DateTime.MinValue)
                {
                    deOccurrStart.DateTime = DateTime.Today;
                    deOccurrEnd.DateTime = DateTime.Today;
                }
                else
                {
                    deOccurrStart.DateTime = reminder.StartDate;
                    // .Date strips the 23:59:59 that Save adds, so the editor shows the plain day.
                    deOccurrEnd.DateTime = reminder.EndDate.Date;
                }

            }
        }
        #endregion

        #region WebLink Handling
        /// <summary>
        /// Holds the link text from before editing, so that Cancel can restore it.
        /// </summary>
        string CurWeblink = string.Empty;
        
        private void hleWebLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // While the text editor is shown, clicking edits the text instead of opening the link.
            if (hleWebLink.Properties.TextEditStyle == TextEditStyles.Standard)
                e.Handled = true;
        }

        private void hleWebLink_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Buttons are matched by caption. Their indexes 0, 1 and 2 are Edit, Save and Cancel,
            // in the order the designer adds them.
            if (e.Button.Caption == "Edit")
            {
                //switch on editing
                CurWeblink = hleWebLink.Text;

                hleWebLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                hleWebLink.Properties.Buttons[0].Visible = false;
                hleWebLink.Properties.Buttons[1].Visible = true;
                hleWebLink.Properties.Buttons[2].Visible = true;
            }
            else
            {
                // Save and Cancel both return to link display. Save keeps the typed text, while
                // Cancel puts back the saved link text.
                hleWebLink.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                hleWebLink.Properties.Buttons[0].Visible = true;
                hleWebLink.Properties.Buttons[1].Visible = false;
                hleWebLink.Properties.Buttons[2].Visible = false;

                if (e.Button.Caption == "Cancel")
                {
                    //restore
                    hleWebLink.Text = CurWeblink;
                }
            }
        }

        #endregion
    }
}
