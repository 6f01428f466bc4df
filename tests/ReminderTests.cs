/*
 * Drives the reminder windows on the shared UI thread: forms are built directly or under a started
 * tray program, their non-public controls are set through Reach, and their handlers are invoked
 * inside Ui.Answering, which answers the message boxes and dialogs they open and returns the
 * message texts in order. A test then checks those texts and reads the stored reminders back with
 * Stored, which matches by subject across due and dismissed rows, so each reminder in a test has
 * its own subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Notifier;
using PopupNotifier;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.NotifierFunc;
using Xunit;

namespace Tests
{
    /// <summary>Reminders: -addrmd's form, the due popup and its edit dialog, the Reminders window.</summary>
    [Collection("Registry")]
    public class ReminderTests
    {
        /// <summary>
        /// GetAllDueReminders(true) is joined with every dismissed row, so a reminder is found
        /// whether it ended due or dismissed; null means no row has that subject.
        /// </summary>
        static Reminder Stored(string subject)
        {
            return new Reminders().GetAllDueReminders(true).Concat(AllDismissed()).FirstOrDefault(r => r.Subject == subject);
        }

        static IEnumerable<Reminder> AllDismissed()
        {
            // The query goes straight to the Reminder table and reads each row with Dismissed = 1.
            return SageCSSDK.Kernal.DataFunc.EssDb.Select<Reminder>("SELECT * FROM Reminder WHERE Dismissed = 1");
        }

        static List<string> Click(Form form, string handler, Func<Form, bool> answer = null)
        {
            // The handler gets the form as sender and EventArgs.Empty, as a button click would;
            // without an answer, message boxes get OK, and an empty list means no message box
            // opened.
            return Ui.Answering(answer ?? Ui.MessageBoxOk, () => Reach.Call(form, handler, form, EventArgs.Empty));
        }

        /// <summary>Picks a row from a lookup's list as Mono does for a mouse pick: the selection moves, then it is committed.</summary>
        static void Pick(LookUpEdit lookup, string text)
        {
            // IndexOf gives -1 when no row shows that text; the commit handler is then called
            // directly, and the pump lets whatever reacts to it, such as the occurrence panel, run
            // before the next check.
            lookup.SelectedIndex = lookup.Items.Cast<object>().Select(lookup.GetItemText).ToList().IndexOf(text);
            Reach.Call(lookup, "OnSelectionChangeCommitted", EventArgs.Empty);
            Ui.Pump(100);
        }

        [Fact]
        public void AddReminderChecksEachFieldAndSavesTheDueDatesItBuilds()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                frmReminderAdd add = new frmReminderAdd();
                add.Show();
                Ui.Pump(300);
                ComboBox category = Reach.Get<ComboBox>(add, "cboCategory");
                LookUpEdit occurrence = Reach.Get<LookUpEdit>(add, "lueOccurrence");
                DateEdit start = Reach.Get<DateEdit>(add, "deOccurrStart"), end = Reach.Get<DateEdit>(add, "deOccurrEnd"), due = Reach.Get<DateEdit>(add, "deDueDate");
                TimeEdit time = Reach.Get<TimeEdit>(add, "teDueDate");

                // Each save click below is made with one more field filled, so the one-message
                // lists prove the order of the checks: category, subject, description, then for a
                // repeating occurrence start date, end date, and start not after end.
                // SelectedIndex -1 leaves no category chosen.
                category.SelectedIndex = -1;
                Assert.Equal(new[] { "Please select the Category." }, Click(add, "btnSave_Click"));
                category.SelectedIndex = 0;
                Assert.Equal(new[] { "Please enter the Subject." }, Click(add, "btnSave_Click"));
                Reach.Get<TextBox>(add, "txtSubject").Text = "Weekly run";
                Assert.Equal(new[] { "Please enter the Description." }, Click(add, "btnSave_Click"));
                Reach.Get<TextBox>(add, "txtDescription").Text = "Run the payroll";

                // The occurrence list holds these five rows in display order; Weekly shows the
                // panel with the start and end dates.
                Assert.Equal(new[] { "One Time", "Daily", "Weekly", "Monthly", "Annually" }, occurrence.Items.Cast<object>().Select(occurrence.GetItemText));
                Pick(occurrence, "Weekly");
                Assert.True(Reach.Get<Panel>(add, "pnlOccurrence").Visible);
                LookUpEdit priority = Reach.Get<LookUpEdit>(add, "luePriority");
                // With the focus on priority, End moves its selection to the last row, which the
                // saved reminder shows as High.
                priority.Focus();
                Reach.Call(priority, "OnKeyDown", new KeyEventArgs(System.Windows.Forms.Keys.End));
                Ui.Pump(100);
                Assert.Equal(new[] { "Please enter the Start Date." }, Click(add, "btnSave_Click"));
                start.DateTime = DateTime.Today.AddDays(7);
                Assert.Equal(new[] { "Please enter the End Date." }, Click(add, "btnSave_Click"));
                // An end of today against a start seven days on gives the ordering message.
                end.DateTime = DateTime.Today;
                Assert.Equal(new[] { "Start Date is later than End Date." }, Click(add, "btnSave_Click"));
                end.DateTime = DateTime.Today.AddDays(60);
                // The weekly due date is built from the start date and this time, today + 7 days
                // at 08:30, while the end date is stretched to 23:59:59 of day 60.
                time.Time = DateTime.Today.AddHours(8).AddMinutes(30);
                Assert.Equal(new[] { "Reminder Successfully Added" }, Click(add, "btnSave_Click"));
                Reminder weekly = Stored("Weekly run");
                Assert.Equal(DateTime.Today.AddDays(7).AddHours(8).AddMinutes(30), weekly.DueDate);
                Assert.Equal(DateTime.Today.AddDays(60).AddHours(23).AddMinutes(59).AddSeconds(59), weekly.EndDate);
                Assert.Equal(Reminders.OccurenceType.Weekly, weekly.Occurrence);
                Assert.Equal(Reminders.Priority.High, weekly.Priority);
                // The weekly reminder is saved with snooze "1", the one-time reminder below with
                // "2".
                Assert.Equal("1", weekly.SnoozeID);

                // One Time hides the panel, so the start and end checks no longer apply;
                // unchecking the due date edit then gives its own message.
                Pick(occurrence, "One Time");
                Assert.False(Reach.Get<Panel>(add, "pnlOccurrence").Visible);
                Reach.Get<TextBox>(add, "txtSubject").Text = "Once";
                due.Checked = false;
                Assert.Equal(new[] { "Please enter the Due Date." }, Click(add, "btnSave_Click"));
                due.DateTime = DateTime.Today.AddDays(2);
                time.Time = DateTime.Today.AddHours(14);
                // The messages are not checked here; Stored shows the due date built from day 2 at
                // 14:00.
                Click(add, "btnSave_Click");
                Reminder once = Stored("Once");
                Assert.Equal(DateTime.Today.AddDays(2).AddHours(14), once.DueDate);
                Assert.Equal("2", once.SnoozeID);
                add.Dispose();
            });
        }

        [Fact]
        public void CategoriesAreAddedAndEditedAndCanBeChosenAtOnce()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                frmReminderAdd add = new frmReminderAdd();
                add.Show();
                Ui.Pump(300);
                // name(text) builds an answer for the category dialog that types the name and
                // clicks Save; any message box gets OK.
                Func<string, Func<Form, bool>> name = text => f =>
                {
                    if (f.GetType().Name != "frmCategory") return Ui.MessageBoxOk(f);
                    Reach.Get<TextEdit>(f, "txtName").Text = text;
                    Reach.Get<SimpleButton>(f, "btnSave").PerformClick();
                    return true;
                };
                ComboBox category = Reach.Get<ComboBox>(add, "cboCategory");
                Click(add, "btnAddCategory_Click", name("Tax"));
                Assert.Contains("Tax", category.Items.Cast<Category>().Select(c => c.CategoryName));
                // The new category is in the combo's items and is its selected item, which is also
                // the categories binding source's current entry.
                Assert.Same(Reach.Get<BindingSource>(add, "bsCategories").Current, category.SelectedItem);

                category.SelectedIndex = category.Items.Cast<Category>().ToList().FindIndex(c => c.CategoryName == "Tax");
                // A category added by the user can be edited, and the rename keeps one entry, so
                // the old name is gone afterwards.
                Assert.True(Reach.Get<Button>(add, "btnEditCategory").Enabled);
                Click(add, "btnEditCategory_Click", name("Tax year"));
                Assert.Contains("Tax year", category.Items.Cast<Category>().Select(c => c.CategoryName));
                Assert.DoesNotContain("Tax", category.Items.Cast<Category>().Select(c => c.CategoryName));

                // Choosing a Static category disables editing.
                category.SelectedIndex = category.Items.Cast<Category>().ToList().FindIndex(c => c.Static);
                Assert.False(Reach.Get<Button>(add, "btnEditCategory").Enabled);
                // Save with an empty name opens the message while the category dialog stays open,
                // so the answer sets Cancel to close it; returning true keeps the dialog from
                // being handed to the answer again.
                Assert.Equal(new[] { "Please enter the Category name." }, Click(add, "btnAddCategory_Click", f =>
                {
                    if (f.GetType().Name != "frmCategory") return Ui.MessageBoxOk(f);
                    Reach.Get<SimpleButton>(f, "btnSave").PerformClick();
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }));
                add.Dispose();
            });
        }

        [Fact]
        public void ADueReminderPopsUpAndItsDeleteDismissesOrMovesIt()
        {
            Tray.Register();
            // Three reminders already due, 5, 5 and 10 minutes back, one of them weekly; the menu
            // counts all three once the tray starts.
            Tray.AddReminder("Pay PAYE", DateTime.Now.AddMinutes(-5));
            Tray.AddReminder("Weekly backup", DateTime.Now.AddMinutes(-5), Reminders.OccurenceType.Weekly);
            Tray.AddReminder("Closed from outside", DateTime.Now.AddMinutes(-10));
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    PopupNotifierCtrl popup = Reach.Get<PopupNotifierCtrl>(main, "popupNotifier");
                    ToolStripMenuItem menu = Reach.Get<ToolStripMenuItem>(main, "miReminders");
                    Assert.Equal("&Reminders (3)", menu.Text);
                    // The earliest shows first; the window manager's close leaves the way free for the next.
                    Assert.True(Ui.PumpUntil(() => popup.IsVisible, 20000));
                    // Tag holds the shown reminder; here it is the one added ten minutes overdue.
                    Reminder closed = (Reminder)popup.Tag;
                    Assert.Equal("Closed from outside", closed.Subject);
                    // Closing the window itself, not through delete, leaves the reminder in the
                    // due list, which is why the menu still counts one after the loop.
                    popup.Window.Close();
                    Assert.False(popup.IsVisible);
                    for (int shown = 0; shown < 2; shown++)
                    {
                        // The other two then show in turn, each given up to 20 s; title, subject
                        // and due footer come from the reminder, and the delete handler hides the
                        // popup at once.
                        Assert.True(Ui.PumpUntil(() => popup.IsVisible, 20000));
                        Reminder rmd = (Reminder)popup.Tag;
                        Assert.Equal("General", popup.TitleText);
                        Assert.Equal(rmd.Subject, popup.ContentText);
                        Assert.Equal(" Due: " + rmd.DueDate, popup.FooterText);
                        Assert.NotNull(popup.Window);
                        Assert.NotEqual(closed.ReminderID, rmd.ReminderID);
                        Reach.Call(main, "popupNotifier_DeleteClick", rmd);
                        Assert.False(popup.IsVisible);
                    }
                    Assert.Equal("&Reminders (1)", menu.Text);
                    // The closed reminder is deleted by hand, the last one counted.
                    Reach.Call(main, "popupNotifier_DeleteClick", closed);
                    // Delete dismisses a one-time reminder but moves a weekly one a week on
                    // without dismissing it; only dates are compared, since its due came from Now
                    // minus five minutes when it was added.
                    Assert.True(Stored("Pay PAYE").Dismissed);
                    Reminder weekly = Stored("Weekly backup");
                    Assert.False(weekly.Dismissed);
                    Assert.Equal(DateTime.Now.AddMinutes(-5).AddDays(7).Date, weekly.DueDate.Date);
                    Assert.Equal("&Reminders (0)", menu.Text);
                    // With nothing left due, the tray shows the plain notifier icon.
                    Assert.Equal(Tray.Shade("notifier"), Tray.Shade(Reach.Get<NotifyIcon>(main, "notifyIcon").Icon));
                }
                finally { Tray.Stop(main); }
            });
        }

        /// <summary>Types a subject into the edit dialog; leaving the box writes it to the reminder.</summary>
        static void Type(Form popup, string subject)
        {
            TextEdit box = Reach.Get<TextEdit>(popup, "txtSubject");
            box.Text = subject;
            // WriteValue pushes the typed text into the bound reminder at once, so the dialog's
            // answer sees it without a focus change.
            box.DataBindings[0].WriteValue();
        }

        static Func<Form, bool> PopupAnswers(DialogResult result, Action<Form> edit = null)
        {
            return f =>
            {
                // Message boxes get OK; the reminder dialog gets the optional edit and is then
                // closed with the given result, and is marked handled for good.
                if (f.GetType().Name != "frmReminderPopup") return Ui.MessageBoxOk(f);
                if (edit != null) edit(f);
                f.DialogResult = result;
                return true;
            };
        }

        [Fact]
        public void EditReminderKeepsSnoozesDismissesAndSavesByTheDialogsAnswer()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    // EditReminder is handed the object, and Tray.AddReminder sets only SnoozeID,
                    // so each reminder here is given the first stored snooze by hand.
                    Reminder snoozed = Tray.AddReminder("snooze me", DateTime.Now.AddMinutes(-1));
                    snoozed.Snooze = new Reminders().GetAllReminderSnoozes()[0];
                    // Yes snoozes: the reminder stays undismissed, LastReminded becomes now, and
                    // the typed subject is not saved, since the row is still found as "snooze me".
                    Ui.Answering(PopupAnswers(DialogResult.Yes, f => Type(f, "changed")), () => Reach.Call(main, "EditReminder", snoozed));
                    Reminder stored = Stored("snooze me");
                    Assert.False(stored.Dismissed);
                    Assert.True(stored.LastReminded > DateTime.Now.AddMinutes(-1));

                    Reminder once = Tray.AddReminder("dismiss me", DateTime.Now.AddMinutes(-1));
                    once.Snooze = snoozed.Snooze;
                    // No dismisses the reminder.
                    Ui.Answering(PopupAnswers(DialogResult.No), () => Reach.Call(main, "EditReminder", once));
                    Assert.True(Stored("dismiss me").Dismissed);

                    Reminder edited = Tray.AddReminder("edit me", DateTime.Now.AddDays(1));
                    edited.Snooze = snoozed.Snooze;
                    // Stored as dismissed first, so the OK below is seen clearing Dismissed and
                    // LastReminded as it saves the edit.
                    edited.Dismissed = true;
                    new Reminders().UpdateReminder(edited);
                    Ui.Answering(PopupAnswers(DialogResult.OK, f => Type(f, "edited")), () => Reach.Call(main, "EditReminder", edited));
                    Reminder saved = Stored("edited");
                    Assert.False(saved.Dismissed);
                    Assert.Equal(DateTime.MinValue, saved.LastReminded);

                    Reminder kept = Tray.AddReminder("keep me", DateTime.Now.AddDays(1));
                    kept.Snooze = snoozed.Snooze;
                    // Cancel stores nothing, not even the typed subject.
                    Ui.Answering(PopupAnswers(DialogResult.Cancel, f => Type(f, "not saved")), () => Reach.Call(main, "EditReminder", kept));
                    Assert.Null(Stored("not saved"));
                }
                finally { Tray.Stop(main); }
            });
        }

        [Fact]
        public void ReminderPopupRefusesAStartAfterItsEndOrAOneTimeDueInThePast()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Func<Reminder, frmReminderPopup> open = rmd =>
                {
                    frmReminderPopup popup = new frmReminderPopup();
                    // open fills every binding source the dialog binds to before showing it; the
                    // reminder itself goes into bsReminder.
                    Reach.Get<BindingSource>(popup, "bsReminder").DataSource = rmd;
                    Reach.Get<BindingSource>(popup, "bsStatus").DataSource = DataUtil.DataUtils.DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Status());
                    Reach.Get<BindingSource>(popup, "bsPriority").DataSource = DataUtil.DataUtils.DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.Priority());
                    Reach.Get<BindingSource>(popup, "bsOccurence").DataSource = DataUtil.DataUtils.DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(new Reminders.OccurenceType());
                    Reach.Get<BindingSource>(popup, "bsCategories").DataSource = new Reminders().GetAllReminderCategories();
                    Reach.Get<BindingSource>(popup, "bsSnooze").DataSource = new List<Snooze>(new Reminders().GetAllReminderSnoozes());
                    popup.Show();
                    Ui.Pump(200);
                    return popup;
                };
                Reminder weekly = Tray.AddReminder("weekly", DateTime.Today.AddHours(9), Reminders.OccurenceType.Weekly);
                frmReminderPopup form = open(weekly);
                Reach.Get<DateEdit>(form, "deOccurrStart").DateTime = DateTime.Today.AddDays(3);
                Reach.Get<DateEdit>(form, "deOccurrEnd").DateTime = DateTime.Today;
                // A start three days on and an end of today fail, and DialogResult stays None, so
                // the dialog stays open.
                Assert.Equal(new[] { "Start Date is later than End Date" }, Click(form, "btnSave_Click"));
                Assert.Equal(DialogResult.None, form.DialogResult);
                Reach.Get<DateEdit>(form, "deOccurrEnd").DateTime = DateTime.Today.AddDays(30);
                // With the end thirty days on, no message opens and the dialog closes with OK.
                Assert.Empty(Click(form, "btnSave_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Saving moves the due date to the new start date and keeps its time: today + 3
                // days at 09:00.
                Assert.Equal(DateTime.Today.AddDays(3).AddHours(9), weekly.DueDate);
                form.Dispose();

                Reminder past = Tray.AddReminder("past", DateTime.Now.AddMinutes(-1));
                form = open(past);
                // A one-time reminder due a minute ago is refused, again leaving DialogResult
                // None.
                Assert.Equal(new[] { "Due Date is earlier than the currrent Date/Time" }, Click(form, "btnSave_Click"));
                Assert.Equal(DialogResult.None, form.DialogResult);
                form.Dispose();
            });
        }

        [Fact]
        public void RemindersWindowListsTheDueAndAddsDeletesAndEditsThem()
        {
            Tray.Register();
            Tray.AddReminder("first", DateTime.Now.AddMinutes(-5));
            Tray.AddReminder("second", DateTime.Now.AddMinutes(-4));
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    Reach.Set(main, "SuspendPopUp", true);
                    frmReminders window = new frmReminders();
                    // The window shows main's own lstDueRmd list and its three events go to main's
                    // handlers, so deletes and edits in it change main's list and menu count.
                    window.bsReminders.DataSource = Reach.Get<List<Reminder>>(main, "lstDueRmd");
                    window.ReminderAdded += rmd => Reach.Call(main, "lst_ReminderAdded", rmd);
                    window.ReminderDeleted += rmd => Reach.Call(main, "lst_ReminderDeleted", rmd);
                    window.ReminderChanged += rmd => Reach.Call(main, "lst_ReminderHasChanged", rmd);
                    window.Show();
                    Ui.Pump(200);
                    ToolStripMenuItem menu = Reach.Get<ToolStripMenuItem>(main, "miReminders");
                    Assert.Equal(2, Reach.Get<DataGridView>(window, "grdReminders").Rows.Count);
                    Assert.Equal("&Reminders (2)", menu.Text);

                    // Position chooses the row the buttons act on.
                    window.bsReminders.Position = window.bsReminders.IndexOf(window.bsReminders.Cast<Reminder>().First(r => r.Subject == "first"));
                    // Delete dismisses the stored row and removes it from the shared list, so grid
                    // and menu both drop to 1.
                    Reach.Get<SimpleButton>(window, "btnDelete").PerformClick();
                    Assert.Equal(1, Reach.Get<DataGridView>(window, "grdReminders").Rows.Count);
                    Assert.Equal("&Reminders (1)", menu.Text);
                    Assert.True(Stored("first").Dismissed);

                    // edit clicks Edit on the current row, types a subject into the dialog and
                    // closes it with the given answer.
                    Action<DialogResult, string> edit = (answer, subject) =>
                        Ui.Answering(PopupAnswers(answer, f => Type(f, subject)), () => Reach.Get<SimpleButton>(window, "btnEdit").PerformClick());
                    edit(DialogResult.OK, "second, edited");
                    Assert.Equal("second, edited", Stored("second, edited").Subject);
                    // Cancel changes neither the list nor what is stored.
                    edit(DialogResult.Cancel, "cancelled");
                    Assert.Equal("second, edited", window.bsReminders.Cast<Reminder>().Single().Subject);
                    Assert.Null(Stored("cancelled"));

                    // The answer fills the add form with today's date and a time a minute ago,
                    // then saves it; any message box gets OK. Being already due, the reminder
                    // joins the list and the count returns to 2.
                    Ui.Answering(f =>
                    {
                        if (f.GetType().Name != "frmReminderAdd") return Ui.MessageBoxOk(f);
                        Reach.Get<ComboBox>(f, "cboCategory").SelectedIndex = 0;
                        Reach.Get<TextBox>(f, "txtSubject").Text = "third";
                        Reach.Get<TextBox>(f, "txtDescription").Text = "added";
                        Reach.Get<DateEdit>(f, "deDueDate").DateTime = DateTime.Today;
                        Reach.Get<TimeEdit>(f, "teDueDate").Time = DateTime.Now.AddMinutes(-1);
                        Reach.Get<Button>(f, "btnSave").PerformClick();
                        return true;
                    }, () => Reach.Get<SimpleButton>(window, "btnAdd").PerformClick());
                    // Sorted because the list's order is not part of the check.
                    Assert.Equal(new[] { "second, edited", "third" }, window.bsReminders.Cast<Reminder>().Select(r => r.Subject).OrderBy(s => s));
                    Assert.Equal("&Reminders (2)", menu.Text);

                    window.bsReminders.Position = window.bsReminders.IndexOf(window.bsReminders.Cast<Reminder>().First(r => r.Subject == "second, edited"));
                    // No on the edit dialog dismisses the reminder, takes it out of the list and
                    // drops the typed subject.
                    edit(DialogResult.No, "not stored");
                    Assert.Equal("third", window.bsReminders.Cast<Reminder>().Single().Subject);
                    Assert.True(Stored("second, edited").Dismissed);
                    Assert.Null(Stored("not stored"));
                    Assert.Equal("&Reminders (1)", menu.Text);
                    window.Dispose();
                }
                finally { Tray.Stop(main); }
            });
        }

        [Fact]
        public void NextDueReminderSkipsADismissedOrNotYetDueHead()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    Reach.Set(main, "SuspendPopUp", true);
                    // A zero-minute snooze on each reminder; each list is also set as main's
                    // lstDueRmd, so the field and the argument are one list.
                    Snooze none = new Snooze { SnoozeID = "1", Min = 0 };
                    Reminder dismissed = new Reminder { ReminderID = "a", DueDate = DateTime.Now.AddHours(-1), Dismissed = true, Snooze = none };
                    Reminder later = new Reminder { ReminderID = "b", DueDate = DateTime.Now.AddHours(1), Snooze = none };
                    Reminder due = new Reminder { ReminderID = "c", DueDate = DateTime.Now.AddMinutes(-1), Snooze = none };
                    Reminder soon = new Reminder { ReminderID = "d", DueDate = DateTime.Now.AddSeconds(30), Snooze = none };
                    List<Reminder> list = new List<Reminder> { soon };
                    Reach.Set(main, "lstDueRmd", list);
                    // A head due in 30 s gives null; a head due in an hour before a dismissed one
                    // gives null, as does later alone; with due appended after later, the
                    // not-yet-due head is passed over and due returned.
                    Assert.Null(Reach.Call(main, "GetNextDueReminder", list));
                    list = new List<Reminder> { later, dismissed };
                    Reach.Set(main, "lstDueRmd", list);
                    Assert.Null(Reach.Call(main, "GetNextDueReminder", list));
                    list.Remove(dismissed);
                    Assert.Null(Reach.Call(main, "GetNextDueReminder", list));
                    list.Add(due);
                    Assert.Same(due, Reach.Call(main, "GetNextDueReminder", list));
                }
                finally { Tray.Stop(main); }
            });
        }

        [Fact]
        public void ReminderHasChangedAddsUpdatesAndRemovesFromTheDueList()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    // An unknown ID is added to lstDueRmd, a reminder with an ID already there
                    // replaces the stored object, and a dismissed one is removed, which also
                    // brings the menu count to 0.
                    List<Reminder> list = new List<Reminder>();
                    Reach.Set(main, "lstDueRmd", list);
                    Reminder rmd = new Reminder { ReminderID = "x", Subject = "one" };
                    Reach.Call(main, "lst_ReminderHasChanged", rmd);
                    Assert.Same(rmd, list.Single());
                    Reminder copy = new Reminder { ReminderID = "x", Subject = "two" };
                    Reach.Call(main, "lst_ReminderHasChanged", copy);
                    Assert.Same(copy, list.Single());
                    copy.Dismissed = true;
                    Reach.Call(main, "lst_ReminderHasChanged", copy);
                    Assert.Empty(list);
                    Assert.Equal("&Reminders (0)", Reach.Get<ToolStripMenuItem>(main, "miReminders").Text);
                }
                finally { Tray.Stop(main); }
            });
        }
    }
}
