/*
 * Shows the reminders bound to bsReminders in a read-only grid and reports each change through
 * three events, so the owner can keep its own state in step. Add runs frmReminderAdd and then
 * reloads the whole due list from Reminders. Delete and Edit work on the grid's current row: they
 * save it with UpdateReminder, raise their event, and drop the row from the list once it leaves
 * the due set. Edit works on a clone, so a cancelled dialog leaves the shown reminder as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataUtil.DataUtils;
using DevExpress.XtraEditors;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;

namespace Notifier
{
    /// <summary>
    /// The Reminders window over bsReminders (the due list the tray program hands it): Add, Delete and
    /// Edit raise ReminderAdded, ReminderDeleted and ReminderChanged.
    /// </summary>
    public class frmReminders : XtraForm
    {
        public delegate void ReminderAddedDel(Reminder rmd);
        public delegate void ReminderDeletedDel(Reminder rmd);
        public delegate void ReminderChangedDel(Reminder rmd);
        public event ReminderAddedDel ReminderAdded;
        public event ReminderDeletedDel ReminderDeleted;
        public event ReminderChangedDel ReminderChanged;

        /// <summary>
        /// Public so the owner can set its DataSource. The grid and Selected both read from it.
        /// </summary>
        public BindingSource bsReminders = new BindingSource();
        internal readonly DataGridView grdReminders = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        internal readonly SimpleButton btnAdd = new SimpleButton { Text = "&Add" };
        internal readonly SimpleButton btnEdit = new SimpleButton { Text = "&Edit" };
        internal readonly SimpleButton btnDelete = new SimpleButton { Text = "&Delete" };
        private readonly Reminders reminders = new Reminders();

        public frmReminders()
        {
            Text = "Reminders";
            Size = new Size(640, 360);
            // Each pair is the bound property and its header. AutoGenerateColumns is off, so only
            // these five columns show.
            foreach (string[] column in new[] { new[] { "Subject", "Subject" }, new[] { "Description", "Description" }, new[] { "DueDate", "Due" }, new[] { "Priority", "Priority" }, new[] { "Status", "Status" } })
                grdReminders.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column[0], HeaderText = column[1], Width = 120 });
            grdReminders.DataSource = bsReminders;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // The flow runs right to left, so Delete, added first, sits at the right edge and Add
            // at the left.
            buttons.Controls.AddRange(new Control[] { btnDelete, btnEdit, btnAdd });
            Controls.Add(grdReminders);
            Controls.Add(buttons);
            btnAdd.Click += btnAdd_Click;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Click += btnDelete_Click;
        }

        /// <summary>A hash of the fields a user can change, so an edit that changed nothing can be told apart.</summary>
        public static int GetReminderHash(Reminder rmd)
        {
            // Joins the fields with "|" and hashes that string. For example, Subject "Pay" and
            // Description "Run" begin "Pay|Run|...". Dates go in as Ticks, so any change to the
            // time changes the text. LastReminded and Dismissed are left out, so resetting them
            // alone does not count as an edit. String hash codes are only compared within one run.
            return string.Join("|", rmd.Subject, rmd.Description, rmd.Link, rmd.CategoryID, rmd.SnoozeID, rmd.DueDate.Ticks, rmd.StartDate.Ticks,
                rmd.EndDate.Ticks, rmd.Occurrence, rmd.Status, rmd.Priority, rmd.Complete).GetHashCode();
        }

        private Reminder Selected
        {
            // This is null when the list is empty or its current item is not a Reminder.
            get { return bsReminders.Current as Reminder; }
        }

        /// <summary>As the popup's delete does: a one-time reminder is dismissed, a recurring one moves to its next date.</summary>
        private static void Dismiss(Reminder rmd)
        {
            // LastReminded is stamped in both cases, for a dismissed one-time reminder and for a
            // recurring one moved on.
            rmd.LastReminded = DateTime.Now;
            if (rmd.Occurrence == Reminders.OccurenceType.One_Time)
                rmd.Dismissed = true;
            else
                frmMain.UpdateReminderDueInterval(ref rmd);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (frmReminderAdd frmAdd = new frmReminderAdd())
            {
                if (frmAdd.ShowDialog(this) != DialogResult.OK)
                    return;
                ReminderAdded?.Invoke(frmAdd.NewReminder);
                // The new reminder is not inserted into the bound list. Instead the list is
                // replaced by a fresh read from GetAllDueReminders(false), so the grid shows
                // whatever that call returns.
                bsReminders.DataSource = new List<Reminder>(reminders.GetAllDueReminders(false));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Reminder rmd = Selected;
            if (rmd == null) return;
            // The reminder is saved before the event, so handlers see the dismissed or moved state
            // already stored.
            Dismiss(rmd);
            reminders.UpdateReminder(rmd);
            ReminderDeleted?.Invoke(rmd);
            // The row is removed from the shown list whether the reminder was dismissed or moved
            // to a later date.
            if (bsReminders.Contains(rmd)) bsReminders.Remove(rmd);
            bsReminders.ResetBindings(false);
        }

        /// <summary>
        /// As the popup's Edit in frmMain: the dialog edits a copy; Cancel changes nothing, Yes keeps only the chosen
        /// snooze, No dismisses or moves the reminder as it was, OK keeps the edits.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            Reminder rmd = Selected;
            if (rmd == null) return;
            // The dialog binds to this clone, so its changes reach rmd only through the branches
            // below.
            Reminder edited = (Reminder)rmd.Clone();
            using (frmReminderPopup frmEdit = new frmReminderPopup())
            {
                frmEdit.bsReminder.DataSource = edited;
                frmEdit.bsStatus.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Status());
                frmEdit.bsPriority.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Priority());
                frmEdit.bsOccurence.DataSource = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.OccurenceType());
                frmEdit.bsCategories.DataSource = reminders.GetAllReminderCategories();
                frmEdit.bsSnooze.DataSource = new List<Snooze>(reminders.GetAllReminderSnoozes());
                DialogResult dr = frmEdit.ShowDialog(this);
                if (dr == DialogResult.Cancel)
                    return;
                if (dr == DialogResult.Yes)
                {
                    // Yes keeps the original's fields and takes only the snooze chosen on the
                    // copy. Dismissed is cleared so the removal below skips it, and a reminder
                    // already overdue gets LastReminded set to now.
                    rmd.Snooze = edited.Snooze;
                    rmd.SnoozeID = edited.Snooze.SnoozeID;
                    rmd.Dismissed = false;
                    if (rmd.DueDate < DateTime.Now)
                        rmd.LastReminded = DateTime.Now;
                }
                else if (dr == DialogResult.No)
                    Dismiss(rmd);
                else
                {
                    // OK takes the copy whole, with LastReminded reset to DateTime.MinValue.
                    // Dismissed is cleared only when a user-editable field differs, such as a
                    // changed due date. Saving unchanged fields keeps a dismissed reminder
                    // dismissed.
                    edited.LastReminded = DateTime.MinValue;
                    if (GetReminderHash(edited) != GetReminderHash(rmd))
                        edited.Dismissed = false;
                    // The copy replaces the original at the same position in the bound list. rmd
                    // now refers to the copy, so the save, the event and the removal below all use
                    // the edited object.
                    bsReminders[bsReminders.IndexOf(rmd)] = rmd = edited;
                }
                reminders.UpdateReminder(rmd);
                ReminderChanged?.Invoke(rmd);
                // After Edit only a dismissed reminder leaves the list, unlike Delete, which
                // always removes the row.
                if (rmd.Dismissed && bsReminders.Contains(rmd)) bsReminders.Remove(rmd);
                bsReminders.ResetBindings(false);
            }
        }
    }
}
