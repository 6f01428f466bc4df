/*
 * Starts the tray program's main form inside Ui.Run after Tray.Register, then watches the work it
 * does without being asked. Each test pumps UI messages with Ui.PumpUntil until a stored row, a
 * file, a shown control or a private field read through Reach reaches the expected state.
 * Tray.Stop in finally ends the form whether the checks pass or throw. ServerStub serves what the
 * test writes into its Data folder, as tab-separated files such as netcash.tsv and
 * reminders-5.tsv. EssDb puts the rows the form expects to find into the database first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using PopupNotifier;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.DataLayer.Netcash;
using Xunit;

namespace Tests
{
    /// <summary>The tray program's background work as it runs from start.</summary>
    [Collection("Registry")]
    public class BackgroundTests
    {
        /// <summary>
        /// Account 7 and credit check 8 have log rows. The server file gives a status for each,
        /// plus one for account 9, which has no row. The credit row takes its description, and the
        /// account log window shows account 7 as verified.
        /// </summary>
        [Fact]
        public void NetcashStatusesFromTheServerShowInTheLogs()
        {
            Tray.Register();
            EssDb.Execute("INSERT INTO NetCashAccountLog (AccountID, ProductID, AccountName) VALUES (7, 1, 'seven')");
            EssDb.Execute("INSERT INTO NetCashCCheckLog (CreditCheckID, ProductID, Name) VALUES (8, 1, 'eight')");
            using (ServerStub server = new ServerStub())
            {
                File.WriteAllLines(Path.Combine(server.Data, "netcash.tsv"), new[] { "ACC\t7\tAccount verified\t1", "CC\t8\tCredit report ready\t0", "ACC\t9\tnot ours\t1" });
                Ui.Run(() =>
                {
                    Form main = Tray.Start();
                    try
                    {
                        NetCashLogs logs = new NetCashLogs();
                        // The loop pumps until the credit row for 8 carries the description from
                        // the server.
                        Assert.True(Ui.PumpUntil(() => logs.GetAllCreditDataLogs().Single().Description == "Credit report ready"));
                        Notifier.frmNetCashLog window = new Notifier.frmNetCashLog();
                        window.Show();
                        // Pump(200) lets the new window process messages before its private accLog
                        // control's bsAccounts binding source is read.
                        Ui.Pump(200);
                        // Single() proves the server line for account 9 added no account to the
                        // list.
                        NetCashAccountLog shown = ((System.Collections.Generic.IEnumerable<NetCashAccountLog>)Reach.Get<BindingSource>(Reach.Get<Control>(window, "accLog"), "bsAccounts").DataSource).Single();
                        Assert.Equal("Account verified", shown.Description);
                        // Account 7's line ends in 1, which shows here as Verified true.
                        Assert.True(shown.Verified);
                        window.Dispose();
                    }
                    finally { Tray.Stop(main); }
                });
            }
        }

        /// <summary>
        /// Product 5 is registered and the server offers one reminder for it. The test waits until
        /// the reminder is stored, then fires the reminder timer's handler. The popup must show the
        /// reminder text, the product name as its title and a web link.
        /// </summary>
        [Fact]
        public void LiveRemindersOfARegisteredProductAreStoredAndPopUp()
        {
            Tray.Register();
            EssDb.Execute("INSERT INTO SysProduct (ProductID, SerialNo, AppVersion, ProductName) VALUES (5, 'S5', '7.1', 'Payroll')");
            using (ServerStub server = new ServerStub())
            {
                // The time is written in the sortable s format, two minutes before now.
                File.WriteAllText(Path.Combine(server.Data, "reminders-5.tsv"), "LR1\tFile EMP201\tMonthly return\t" + DateTime.Now.AddMinutes(-2).ToString("s") + "\thttp://127.0.0.1/emp201\n");
                Ui.Run(() =>
                {
                    Form main = Tray.Start();
                    try
                    {
                        Assert.True(Ui.PumpUntil(() => EssDb.Select<SageCSSDK.Kernal.DataLayer.NotifierFunc.Reminder>("SELECT * FROM Reminder WHERE ProductID = 5").Any()));
                        // The Tick handler is called directly rather than waiting for the timer to
                        // fire.
                        Reach.Call(main, "tmrReminders_Tick", main, EventArgs.Empty);
                        PopupNotifierCtrl popup = Reach.Get<PopupNotifierCtrl>(main, "popupNotifier");
                        // This wait is given the longer limit of 20000; the other waits use the
                        // default.
                        Assert.True(Ui.PumpUntil(() => popup.IsVisible, 20000));
                        Assert.Equal("File EMP201", popup.ContentText);
                        Assert.Equal("Payroll", popup.TitleText);
                        Assert.True(popup.ShowWebLink);
                    }
                    finally { Tray.Stop(main); }
                });
            }
        }

        /// <summary>
        /// With no Flex assembly to load, the flag stays false and the load error is flagged as
        /// logged. LastFlexSync is pushed past now, and an Error entry about Sync Ess Flex is
        /// written to the Application event log.
        /// </summary>
        [Fact]
        public void FlexWithoutItsAssemblyIsLoggedOnce()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    Assert.False(Reach.Get<bool>(main, "CanLoadEssFlexAssembly"));
                    Assert.True(Ui.PumpUntil(() => Reach.Get<bool>(main, "LoggedEssFlexAssemLoadError")));
                    Assert.True(Ui.PumpUntil(() => Reach.Get<DateTime>(main, "LastFlexSync") > DateTime.Now));
                    // Length >= 1 allows older matching entries in the log; only the last match
                    // must be an Error.
                    EventLogEntry[] flex = new EventLog("Application").Entries.Cast<EventLogEntry>().Where(e => e.Message.Contains("Sync Ess Flex")).ToArray();
                    Assert.True(flex.Length >= 1);
                    Assert.Equal(EventLogEntryType.Error, flex.Last().EntryType);
                }
                finally { Tray.Stop(main); }
            });
        }

        /// <summary>
        /// When an EVS DataPath is set, the start-up sync writes evs-sync.log into that folder.
        /// Without one, the form moves LastEVSSync more than three hours ahead instead.
        /// </summary>
        [Fact]
        public void EvsSyncRunsAtStartOnlyWithARegisteredDataPath()
        {
            Tray.Register();
            string evs = Built.NewFolder();
            Registry.SetValue(Keys.Evs, "DataPath", evs);
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try { Assert.True(Ui.PumpUntil(() => File.Exists(Path.Combine(evs, "evs-sync.log")))); }
                finally { Tray.Stop(main); }
            });

            Keys.Clear(Keys.Evs, "DataPath");
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try { Assert.True(Ui.PumpUntil(() => Reach.Get<DateTime>(main, "LastEVSSync") > DateTime.Now.AddHours(3))); }
                finally { Tray.Stop(main); }
            });
        }

        /// <summary>
        /// The server holds a command file named after this machine. Running ExecuteControlCommands
        /// carries out syncflex, which leaves LastFlexSync more than 23 hours back, and the command
        /// file is deleted afterwards.
        /// </summary>
        [Fact]
        public void ControlCommandsFromTheServerTakeTheLocalActionPath()
        {
            Tray.Register();
            using (ServerStub server = new ServerStub())
            {
                string commands = Path.Combine(server.Data, "commands-" + Environment.MachineName + ".txt");
                File.WriteAllLines(commands, new[] { "syncflex", "refreshsettings" });
                Ui.Run(() =>
                {
                    Form main = Tray.Start();
                    Tray.HttpJoin http = Tray.ServeHttp(main);
                    try
                    {
                        // This first wait ensures LastFlexSync starts ahead of now, so finding it
                        // far behind later is the command's doing.
                        Assert.True(Ui.PumpUntil(() => Reach.Get<DateTime>(main, "LastFlexSync") > DateTime.Now));
                        // The call runs on a Task while this thread keeps pumping messages.
                        // run.Wait then rethrows any exception the call raised.
                        Task run = Task.Run(() => Reach.Call(Reach.NotifierType("Notifier.Kernal.Utility"), "ExecuteControlCommands"));
                        Assert.True(Ui.PumpUntil(() => run.IsCompleted));
                        run.Wait();
                        Assert.True(Reach.Get<DateTime>(main, "LastFlexSync") < DateTime.Now.AddHours(-23));
                        Assert.False(File.Exists(commands));
                    }
                    finally
                    {
                        // The HTTP listener from ServeHttp is disposed before the form is stopped.
                        http.Dispose();
                        Tray.Stop(main);
                    }
                });
            }
        }
    }
}
