/*
 * Tests of the tray program, run in three ways. Tray.Start builds its main form on the shared UI
 * thread over a library registered for the user with new, empty data folders. The tests then read
 * and call its non-public members through Reach, and Tray.Stop ends its threads and windows while
 * the test process lives on. Other tests start the built executable, or the NotifierHost helper
 * that clicks one tray menu item, as a separate mono process, and drop this process's cached
 * registry before reading what that process wrote. The rest call frmMain's reminder comparer and
 * static due-date mover without a window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.Http;
using SageCSSDK.Kernal.NotifierFunc;
using Xunit;

namespace Tests
{
    /// <summary>The tray program as Program starts it: frmMain over the library registered for the user.</summary>
    public static class Tray
    {
        /// <summary>
        /// The path is the project's Debug net48 output under the folder that holds All.slnx, so a
        /// built Notifier.exe must be there.
        /// </summary>
        public static readonly string Exe = Path.Combine(Built.Output("002_Notifier"), "Notifier.exe");

        /// <summary>Registers the library for the user (its Path) over a new, empty data folder.</summary>
        public static void Register()
        {
            // Each call points both values at new temporary folders, so data from an earlier test
            // is never seen; RefreshCurrentSettings is called only after both are written.
            Registry.SetValue(Keys.ConnectedServices, "Path", Built.NewFolder());
            Registry.SetValue(Keys.ConnectedServices, "EssDataPath", Built.NewFolder());
            Settings.RefreshCurrentSettings();
        }

        public static Form Start()
        {
            // Passing true lets Activator use a non-public parameterless constructor; the 300 ms
            // pump lets the shown form handle its load and first queued messages before a test
            // inspects it.
            Form main = (Form)Activator.CreateInstance(Reach.NotifierType("Notifier.frmMain"), true);
            main.Show();
            Ui.Pump(300);
            return main;
        }

        /// <summary>Ends the tray program's threads and windows, as TerminateApplication does short of ending the process.</summary>
        public static void Stop(Form main)
        {
            // All four threads are read before anything is disposed, and each goes through main's
            // own KillThread; the other open forms are disposed next, then the RSS form, then
            // main.
            Form rss = Reach.Get<Form>(main, "frmRssC");
            foreach (Thread t in new[] { Reach.Get<Thread>(rss, "thSync"), Reach.Get<Thread>(main, "thReminderCheck"), Reach.Get<Thread>(main, "thSurvey"), Reach.Get<Thread>(main, "thNetCashAndOtherSync") })
                Reach.Call(main, "KillThread", t);
            // ToList copies OpenForms first, because disposing a form takes it out of that
            // collection while the loop would still be walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f != rss).ToList())
                f.Dispose();
            rss.Dispose();
            main.Dispose();
        }

        /// <summary>Starts the local HTTP service and hands its requests to the tray program, as Program does; disposing stops it.</summary>
        public static HttpJoin ServeHttp(Form main) { return new HttpJoin(main); }

        /// <summary>
        /// Port is picked when the field is initialised, before the constructor body starts the
        /// service on it; the handler is kept in a field so Dispose removes the same delegate it
        /// added.
        /// </summary>
        public sealed class HttpJoin : IDisposable
        {
            public readonly int Port = HttpService.CreateNewLogonUserFreePort();
            readonly HttpService.ProcessPathRequestDel handler;

            public HttpJoin(Form main)
            {
                HttpService.StartHttpService(Port);
                // Each request's context and path segment go to main's non-public
                // HttpService_ProcessPathRequest, and its string becomes the handler's result,
                // which the tests below expect back as the response body.
                handler = (context, segment) => (string)Reach.Call(main, "HttpService_ProcessPathRequest", context, segment);
                HttpService.ProcessPathRequest += handler;
            }

            public void Dispose()
            {
                // The event is reached through the type, so it is static; removing the handler
                // first leaves the service no path to the form that Stop disposes next.
                HttpService.ProcessPathRequest -= handler;
                HttpService.StopHttpService();
            }
        }

        /// <summary>The colour of an icon (each placeholder icon has its own), to tell which one the tray shows.</summary>
        public static System.Drawing.Color Shade(System.Drawing.Icon icon) { return icon.ToBitmap().GetPixel(8, 8); }

        /// <summary>
        /// Looks the named icon up as a static member of AllResources through Reach.Get on the
        /// type, then samples the same pixel, (8, 8), as the other overload.
        /// </summary>
        public static System.Drawing.Color Shade(string resource) { return Shade(Reach.Get<System.Drawing.Icon>(Reach.NotifierType("Notifier.AllResources"), resource)); }

        public static Form Open(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        /// <summary>
        /// The start is midnight of the due day and the end one second before midnight six months
        /// on: a due at 09:00 on the 10th starts at 00:00 that day and ends at 23:59:59 on the 9th
        /// six months later. The object handed to the library is the one returned.
        /// </summary>
        public static Reminder AddReminder(string subject, DateTime due, Reminders.OccurenceType occurrence = Reminders.OccurenceType.One_Time, Reminders.Priority priority = Reminders.Priority.Normal)
        {
            Reminder rmd = new Reminder { CategoryID = "1", SnoozeID = "2", Subject = subject, Description = subject, DueDate = due, StartDate = due.Date,
                EndDate = due.Date.AddMonths(6).AddSeconds(-1), Occurrence = occurrence, Priority = priority };
            new Reminders().AddReminder(rmd);
            return rmd;
        }
    }

    /// <summary>
    /// Joins the collection whose fixture is QuietConnections, so these tests never overlap the
    /// other registry tests.
    /// </summary>
    [Collection("Registry")]
    public class NotifierStartTests
    {
        static Type Main { get { return Reach.NotifierType("Notifier.frmMain"); } }

        [Fact]
        public void StartsWithItsTrayMenuAndKeepsItsWindowHidden()
        {
            Tray.Register();
            Tray.AddReminder("due", DateTime.Now.AddHours(-1));
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    NotifyIcon icon = Reach.Get<NotifyIcon>(main, "notifyIcon");
                    Assert.True(icon.Visible);
                    // The reminder added an hour overdue before Start is what gives the first item
                    // its count of 1; items are compared by text in menu order.
                    Assert.Equal(new[] { "&Reminders (1)", "&Netcash Services", "&News (0)", "&Contact Us", "&Options", "&Disable", "&Exit" },
                        icon.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                    // Comparing centre-pixel colours tells which resource the tray shows without
                    // relying on the two icons being one object.
                    Assert.Equal(Tray.Shade("notifieron"), Tray.Shade(icon.Icon));
                    // Start showed the form; the test then waits up to 15 s for the program to
                    // hide it by itself.
                    Assert.True(Ui.PumpUntil(() => !main.Visible));
                }
                finally { Tray.Stop(main); }
            });
        }

        [Fact]
        public void RefusesWithItsMessageWhenTheLibraryIsNotInstalledForTheUser()
        {
            Tray.Register();
            // Only Path is cleared and EssDataPath stays; Built.Run keeps pressing Enter on
            // whatever box opens, and the program must end with exit code 0 within its 90 s limit.
            Keys.Clear(Keys.ConnectedServices, "Path");
            Assert.Equal(0, Built.Run(Tray.Exe));
        }

        [Fact]
        public void RemoteActionsAnswerOkAndDoWhatTheyName()
        {
            Tray.Register();
            // Two account log rows for products 3 and 4, so the productid=3 request below must
            // list only "three".
            EssDb.Execute("INSERT INTO NetCashAccountLog (AccountID, ProductID, AccountName) VALUES (1, 3, 'three'), (2, 4, 'four')");
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                Tray.HttpJoin http = Tray.ServeHttp(main);
                int port = http.Port;
                // The download runs on a pool task while this UI thread keeps pumping, so whatever
                // the handler posts to the forms can run; Result is read only once the task has
                // completed.
                Func<string, string> ask = query =>
                {
                    Task<string> answer = Task.Run(() => new WebClient().DownloadString(string.Format("http://127.0.0.1:{0}/{1}", port, query)));
                    Assert.True(Ui.PumpUntil(() => answer.IsCompleted));
                    return answer.Result;
                };
                try
                {
                    Assert.Equal("OK", ask("showhwnd?value=options"));
                    // The test pumps until the named form appears rather than expecting it open
                    // when the response arrives.
                    Assert.True(Ui.PumpUntil(() => Tray.Open("frmOptions") != null));

                    Assert.Equal("OK", ask("showhwnd?value=accountslog&productid=3"));
                    Assert.True(Ui.PumpUntil(() => Tray.Open("frmNetCashLog") != null));
                    Form log = Tray.Open("frmNetCashLog");
                    Control accounts = Reach.Get<Control>(log, "accLog");
                    Assert.Equal(new[] { "three" }, ((IEnumerable<SageCSSDK.Kernal.DataLayer.Netcash.NetCashAccountLog>)Reach.Get<BindingSource>(accounts, "bsAccounts").DataSource).Select(a => a.AccountName));

                    // The interval is written straight to the Settings table and checked only
                    // after refreshsettings: 7 minutes then gives the reminder timer 7 × 60000 =
                    // 420000 ms.
                    EssDb.Execute("UPDATE Settings SET PollRemindersInterval = 7");
                    Assert.Equal("OK", ask("action?value=refreshsettings"));
                    Assert.Equal(7, Settings.CurrentSettings.PollRemindersInterval);
                    Assert.Equal(7 * 60000, Reach.Get<System.Windows.Forms.Timer>(main, "tmrReminders").Interval);

                    Assert.Equal("OK", ask("action?value=syncflex"));
                    // After syncflex, LastFlexSync must lie more than 23 hours before now.
                    Assert.True(Reach.Get<DateTime>(main, "LastFlexSync") < DateTime.Now.AddHours(-23));

                    // An unknown value, or a path other than showhwnd and action, is answered with
                    // an empty body instead of OK.
                    Assert.Equal(string.Empty, ask("showhwnd?value=nothing"));
                    Assert.Equal(string.Empty, ask("action?value=nothing"));
                    Assert.Equal(string.Empty, ask("other?value=options"));
                }
                finally
                {
                    // The HTTP join is undone before Stop disposes the forms its handler forwards
                    // to.
                    http.Dispose();
                    Tray.Stop(main);
                }
            });
        }

        [Fact]
        public void DisableUnregistersSwitchesCommunicationOffAndEnds()
        {
            Tray.Register();
            // Creates the user's Run entry that the disable click is expected to remove.
            new SageCSSDK.Kernal.NotifierFunc.Notifier().RegisterForStartUp(SageCSSDK.Kernal.NotifierFunc.Notifier.AutoRunFor.CurrentUser);

            // RunAlone sends no Enter presses: NotifierHost answers the question with Yes itself,
            // and the exit code of 0 is the one the tray program ends the process with.
            Assert.Equal(0, Built.RunAlone(Path.Combine(Built.Output("tests/NotifierHost"), "NotifierHost.exe"), "miDisable"));

            // The host wrote from its own process; Reload drops this process's cached registry so
            // those writes are read.
            Keys.Reload();
            Assert.Null(Registry.GetValue(Keys.Run, "Payroll Notification Service", null));
            Settings.RefreshCurrentSettings();
            Assert.False(Settings.CurrentSettings.EnableApplicationsComm);
        }

        [Fact]
        public void ExitEndsTheProcessAndItsHttpService()
        {
            Tray.Register();
            Assert.Equal(0, Built.RunAlone(Path.Combine(Built.Output("tests/NotifierHost"), "NotifierHost.exe"), "miExit"));
            Keys.Reload();
            // HttpPort is the value the ended program left; the TcpClient constructor connects at
            // once and throws SocketException when nothing listens on that port.
            int port = int.Parse((string)Registry.GetValue(Keys.ConnectedServices, "HttpPort", null));
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            Settings.RefreshCurrentSettings();
            // Exit leaves communication switched on, unlike Disable above.
            Assert.True(Settings.CurrentSettings.EnableApplicationsComm);
        }

        [Fact]
        public void CreateLogWritesAnInformationEntry()
        {
            // Last picks the newest entry of that source, since earlier runs can leave entries of
            // their own in the Application log.
            Assert.Equal(0, Built.Run(Tray.Exe, "-createlog"));
            EventLogEntry entry = new EventLog("Application").Entries.Cast<EventLogEntry>().Last(e => e.Source == "Connected Services");
            Assert.StartsWith("ZensaRo Windows Log Entry Created", entry.Message);
            Assert.Equal(EventLogEntryType.Information, entry.EntryType);
        }

        [Fact]
        public void ReminderComparerPutsTheSoonestFirstThenTheHighestPriority()
        {
            // The asserts trace the comparer's order: a null reminder sorts before any other; soon
            // (due in a minute, Low) comes before later (due in an hour, High), so the due date
            // outweighs priority; with equal due dates High comes before Low.
            IComparer<Reminder> compare = (IComparer<Reminder>)Activator.CreateInstance(Main.GetNestedType("ReminderComparer", System.Reflection.BindingFlags.NonPublic));
            Reminder soon = new Reminder { DueDate = DateTime.Now.AddMinutes(1), Priority = Reminders.Priority.Low };
            Reminder later = new Reminder { DueDate = DateTime.Now.AddHours(1), Priority = Reminders.Priority.High };
            Reminder sameHigh = new Reminder { DueDate = later.DueDate, Priority = Reminders.Priority.High };
            Reminder sameLow = new Reminder { DueDate = later.DueDate, Priority = Reminders.Priority.Low };
            Assert.Equal(0, compare.Compare(soon, soon));
            Assert.Equal(1, compare.Compare(soon, null));
            Assert.Equal(-1, compare.Compare(null, soon));
            Assert.Equal(-1, compare.Compare(soon, later));
            Assert.Equal(1, compare.Compare(later, soon));
            Assert.Equal(-1, compare.Compare(sameHigh, sameLow));
            Assert.Equal(1, compare.Compare(sameLow, sameHigh));
        }

        /// <summary>
        /// Each reminder starts dismissed and reminded now, so the asserts see whether the mover
        /// resets them; args[0] is read back, which also picks up a reminder the method assigns to
        /// a by-ref parameter.
        /// </summary>
        static Reminder Moved(Reminders.OccurenceType occurrence, DateTime due, DateTime end)
        {
            Reminder rmd = new Reminder { Occurrence = occurrence, DueDate = due, EndDate = end, LastReminded = DateTime.Now, Dismissed = true };
            object[] args = { rmd };
            Main.GetMethod("UpdateReminderDueInterval").Invoke(null, args);
            return (Reminder)args[0];
        }

        [Fact]
        public void UpdateReminderDueIntervalMovesEachOccurrenceUntilItsEndDate()
        {
            // today is 09:00 today and end two years out, so each repeating type moves one step:
            // daily by a day, weekly by seven days, monthly by a month; annually moves a year and
            // also clears Dismissed and resets LastReminded to MinValue.
            DateTime today = DateTime.Today.AddHours(9), end = DateTime.Today.AddYears(2);
            Assert.Equal(today.AddDays(1), Moved(Reminders.OccurenceType.Daily, today, end).DueDate);
            Assert.Equal(today.AddDays(7), Moved(Reminders.OccurenceType.Weekly, today, end).DueDate);
            Assert.Equal(today.AddMonths(1), Moved(Reminders.OccurenceType.Monthly, today, end).DueDate);
            Reminder annual = Moved(Reminders.OccurenceType.Annually, today, end);
            Assert.Equal(today.AddYears(1), annual.DueDate);
            Assert.False(annual.Dismissed);
            Assert.Equal(DateTime.MinValue, annual.LastReminded);

            // A due three days ahead is not yet due and stays; a weekly due at 09:00 today would
            // move past its end at midnight today, so it keeps its due and stays dismissed; a
            // one-time reminder never moves.
            Assert.Equal(today.AddDays(3), Moved(Reminders.OccurenceType.Weekly, today.AddDays(3), end).DueDate);
            Reminder last = Moved(Reminders.OccurenceType.Weekly, today, DateTime.Today);
            Assert.Equal(today, last.DueDate);
            Assert.True(last.Dismissed);
            Reminder once = Moved(Reminders.OccurenceType.One_Time, today, end);
            Assert.True(once.Dismissed);
            Assert.Equal(today, once.DueDate);
        }
    }
}
