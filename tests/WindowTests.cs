/*
 * Drives the tray program's windows (news feed, options with its proxy and about dialogs, the
 * three Netcash log views and the payroll category list) through their private controls and
 * handlers, which are fetched and invoked by name. Each test first seeds the settings database,
 * the registry or a local server stub, then builds and shows the forms inside Ui.Run and pumps
 * messages until asynchronous loads settle. Settings are re-read with
 * Settings.RefreshCurrentSettings after each direct database write or OK click, because the code
 * under test reads the cached CurrentSettings. The Registry collection keeps these tests from
 * running in parallel with others that touch the same keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Notifier.UserControls;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.DataLayer.Netcash;
using SageCSSDK.Kernal.Http;
using SageCSSDK.Kernal.NotifierFunc;
using Xunit;

namespace Tests
{
    /// <summary>The tray program's windows: News, Options with Proxy and About, Netcash logs, Payroll categories.</summary>
    [Collection("Registry")]
    public class WindowTests
    {
        [Fact]
        public void NewsListsTheFilteredItemsAndCountsTheUnread()
        {
            Tray.Register();
            // Only n1 and n2 carry a category that contains the filter text, so n3 must be left
            // out and the unread count starts at 2.
            EssDb.Execute("UPDATE Settings SET RssRowFilter = 'VIP Payroll'");
            // Without this refresh the tray would still use the cached filter from before the
            // UPDATE.
            Settings.RefreshCurrentSettings();
            using (ServerStub server = new ServerStub())
            {
                File.WriteAllLines(Path.Combine(server.Data, "news.tsv"), new[]
                {
                    "n1\tTax tables\tNew tables\thttp://127.0.0.1/n1\tVIP Payroll\t2026-03-01",
                    "n2\tFiling season\tDates\t\tVIP Payroll Premier\t2026-04-01",
                    "n3\tOther news\tNot ours\t\tAccounting\t2026-05-01",
                });
                Ui.Run(() =>
                {
                    Form main = Tray.Start();
                    try
                    {
                        ToolStripMenuItem news = Reach.Get<ToolStripMenuItem>(main, "miNewsRss");
                        // The feed is fetched asynchronously, so the test pumps messages until the
                        // menu caption reflects both unread items.
                        Assert.True(Ui.PumpUntil(() => news.Text == "&News (2)"));
                        Assert.Equal(Tray.Shade("notifier_rss"), Tray.Shade(Reach.Get<NotifyIcon>(main, "notifyIcon").Icon));
                        Form rss = Reach.Get<Form>(main, "frmRssC");
                        ListView items = Reach.Get<ListView>(rss, "lvFeeds");
                        Assert.Equal(new[] { "Filing season", "Tax tables" }, items.Items.Cast<ListViewItem>().Select(i => i.Text));
                        Notifier.ucLoading loading = Reach.Get<Notifier.ucLoading>(rss, "ucLoad");
                        Assert.NotNull(loading.PicImage);
                        Assert.True(Ui.PumpUntil(() => !loading.Visible));
                        Assert.Equal("Please Wait Loading... 100%", Reach.Get<Control>(loading, "labelControl1").Text);

                        // Marking the first listed item read drops the unread count in the caption
                        // from 2 to 1.
                        Reach.Call(rss, "ReadItem", items.Items[0].Tag);
                        Assert.Equal("&News (1)", news.Text);
                        Reach.Call(main, "miNewsRss_Click", main, EventArgs.Empty);
                        Assert.True(rss.Visible);
                    }
                    finally { Tray.Stop(main); }
                });
            }
        }

        [Fact]
        public void OptionsLoadAndSaveTheSettingsAndTheStartupEntry()
        {
            Tray.Register();
            // An interval of 135 minutes must show in the time editor as 2 hours 15 minutes, which
            // the assertion below checks.
            EssDb.Execute("UPDATE Settings SET PollFeedsInterval = 135, PollRemindersInterval = 5");
            Settings.RefreshCurrentSettings();
            // Removing any leftover Run entry makes chkRun start unchecked, so the later toggle
            // starts from a known state.
            Keys.Clear(Keys.Run, "Payroll Notification Service");
            Ui.Run(() =>
            {
                Form main = Tray.Start();
                try
                {
                    Notifier.frmOptions options = new Notifier.frmOptions();
                    // The SettingsChanged event is non-public, so its add accessor is invoked
                    // through reflection to route saved settings to the main form's handler;
                    // without it, the reminder timer check at the end could not see the new
                    // interval.
                    typeof(Notifier.frmOptions).GetEvent("SettingsChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .GetAddMethod(true).Invoke(options, new object[] { new Settings.SettingsChangedDel(settings => Reach.Call(main, "frm_SettingsChanged", settings)) });
                    options.Show();
                    Ui.Pump(200);
                    DateTime feeds = Reach.Get<TimeEdit>(options, "teFeeds").Time;
                    Assert.Equal(new[] { 2, 15 }, new[] { feeds.Hour, feeds.Minute });
                    Assert.False(Reach.Get<CheckEdit>(options, "chkRun").Checked);

                    // Toggling the box writes or removes the Run value at once, before OK is
                    // pressed.
                    Reach.Get<CheckEdit>(options, "chkRun").Checked = true;
                    Assert.NotNull(Microsoft.Win32.Registry.GetValue(Keys.Run, "Payroll Notification Service", null));
                    Reach.Get<CheckEdit>(options, "chkRun").Checked = false;
                    Assert.Null(Microsoft.Win32.Registry.GetValue(Keys.Run, "Payroll Notification Service", null));

                    Reach.Get<SpinEdit>(options, "seReminders").Value = 9;
                    // A time of 1:05 is saved as 1 × 60 + 5 = 65 minutes.
                    Reach.Get<TimeEdit>(options, "teFeeds").Time = DateTime.Today.AddHours(1).AddMinutes(5);
                    Reach.Get<CheckEdit>(options, "chkCommunication").Checked = false;
                    Reach.Call(options, "btnOk_Click", options, EventArgs.Empty);
                    Settings.RefreshCurrentSettings();
                    Assert.Equal(9, Settings.CurrentSettings.PollRemindersInterval);
                    Assert.Equal(65, Settings.CurrentSettings.PollFeedsInterval);
                    Assert.False(Settings.CurrentSettings.EnableApplicationsComm);
                    // Reminder intervals are held in minutes and the timer in milliseconds, so 9
                    // minutes becomes 540000.
                    Assert.Equal(9 * 60000, Reach.Get<System.Windows.Forms.Timer>(main, "tmrReminders").Interval);
                }
                finally { Tray.Stop(main); }
            });
        }

        [Fact]
        public void OptionsPanelsMoveAsTheirBoxesAreTickedAndHideCommunicationWithoutApplications()
        {
            Tray.Register();
            // With applications disabled the communication panel has to stay hidden.
            EssDb.Execute("UPDATE Settings SET EnableApplications = 0");
            Settings.RefreshCurrentSettings();
            Ui.Run(() =>
            {
                Notifier.frmOptions options = new Notifier.frmOptions();
                options.Show();
                Ui.Pump(200);
                PanelControl feeds = Reach.Get<PanelControl>(options, "pnlFeedsCheck"), test = Reach.Get<PanelControl>(options, "pnlTest");
                Assert.False(Reach.Get<PanelControl>(options, "pnlComm").Visible);
                // The test panel's top and the form's height are recorded before any box changes,
                // so each shift can be checked against the height of the panel that was hidden.
                int top = test.Top, height = options.Height;
                Reach.Get<CheckEdit>(options, "chkFeeds").Checked = false;
                Assert.False(feeds.Visible);
                Assert.Equal(top - feeds.Height, test.Top);
                Assert.Equal(height - feeds.Height, options.Height);
                // Ticking the box again must return the test panel to its recorded top.
                Reach.Get<CheckEdit>(options, "chkFeeds").Checked = true;
                Assert.Equal(top, test.Top);
                Reach.Get<CheckEdit>(options, "chkReminders").Checked = false;
                // Unticking reminders hides the repeat panel, moving the test panel up by that
                // panel's height.
                Assert.Equal(top - Reach.Get<PanelControl>(options, "pnlRemindersRepeat").Height, test.Top);
                options.Dispose();
            });
        }

        [Fact]
        public void TestConnectionProxyAndAbout()
        {
            Tray.Register();
            Ui.Run(() =>
            {
                Notifier.frmOptions options = new Notifier.frmOptions();
                options.Show();
                Ui.Pump(200);
                LabelControl status = Reach.Get<LabelControl>(options, "lblConnect");
                // While the stub is listening the test succeeds; after it is disposed nothing
                // answers, so the next click takes the failure path.
                using (new ServerStub())
                {
                    Reach.Call(options, "btnTest_Click", options, EventArgs.Empty);
                    Assert.Equal("Connection successful!", status.Text);
                }
                // The failed connection also raises one message box, which is answered with OK and
                // counted.
                List<string> errors = Ui.Answering(Ui.MessageBoxOk, () => Reach.Call(options, "btnTest_Click", options, EventArgs.Empty));
                Assert.Equal("Unable to connect...Please check your internet connection", status.Text);
                Assert.Single(errors);

                // A real HTTP service is started on a free port, and its path handler returns text
                // that is not a valid response, so the test reports a read error rather than a
                // connection failure.
                int port = Built.FreePort();
                HttpService.ProcessPathRequestDel other = (context, segment) => "something else";
                HttpService.ProcessPathRequest += other;
                HttpService.StartHttpService(port);
                // ServerUrl is pointed at that service so btnTest_Click reaches it instead of the
                // stub.
                Registry.SetValue(Keys.ConnectedServices, "ServerUrl", string.Format("http://127.0.0.1:{0}/", port));
                Reach.Call(options, "btnTest_Click", options, EventArgs.Empty);
                HttpService.StopHttpService();
                // The handler is detached after stopping so it cannot answer requests in later
                // tests.
                HttpService.ProcessPathRequest -= other;
                Assert.Equal("Error reading response from server", status.Text);

                // The callback returns false for any other form and fills in and confirms only the
                // proxy dialog.
                Ui.Answering(f =>
                {
                    if (f.GetType().Name != "frmProxy") return false;
                    Reach.Get<TextEdit>(f, "txtAddress").Text = "127.0.0.1:3128";
                    Reach.Get<SimpleButton>(f, "btnOk").PerformClick();
                    return true;
                }, () => Reach.Call(options, "btnProxy_Click", options, EventArgs.Empty));
                Settings.RefreshCurrentSettings();
                Assert.Equal("127.0.0.1:3128", Settings.CurrentSettings.ProxyAddress);
                // The stored address has no scheme, and GetDefaultProxy turns it into an http URI
                // with a trailing slash.
                Assert.Equal(new Uri("http://127.0.0.1:3128/"), ((WebProxy)Communication.GetDefaultProxy()).Address);

                string about = null;
                // The about dialog is read and closed by setting its DialogResult, so the modal
                // call returns.
                Ui.Answering(f =>
                {
                    if (f.GetType().Name != "frmAbout") return false;
                    about = Reach.Get<LabelControl>(f, "lblVersion").Text;
                    f.DialogResult = DialogResult.OK;
                    return true;
                }, () => Reach.Call(options, "btnAbout_Click", options, EventArgs.Empty));
                Assert.Equal("Library version " + SageCSSDK.LibUtility.CurrentLibVersion, about);
                options.Dispose();
            });
        }

        /// <summary>
        /// Each log table gets one row for product 1 and one for product 2; only credit check 10
        /// carries Result bytes, while 11 has NULL.
        /// </summary>
        static void SeedLogs()
        {
            EssDb.Execute("INSERT INTO NetCashAccountLog (AccountID, ProductID, LogTypeID, AccountName) VALUES (1, 1, 1, 'one'), (2, 2, 0, 'two')");
            EssDb.Execute("INSERT INTO NetCashCCheckLog (CreditCheckID, ProductID, Name, Result) VALUES (10, 1, 'with', @p0), (11, 2, 'without', NULL)", new byte[] { 37, 80, 68, 70 });
            EssDb.Execute("INSERT INTO NetCashIDVerLog (CreditCheckID, ProductID, Name) VALUES (20, 1, 'one'), (21, 2, 'two')");
        }

        /// <summary>
        /// The bound list is copied with ToList so that later reloads cannot change an enumeration
        /// that is still in use.
        /// </summary>
        static IEnumerable<T> Rows<T>(Control log, string source) { return ((IEnumerable<T>)Reach.Get<BindingSource>(log, source).DataSource).ToList(); }

        [Fact]
        public void NetcashLogsListEveryProductOrOneWithTheirLookups()
        {
            Tray.Register();
            SeedLogs();
            Ui.Run(() =>
            {
                Notifier.frmNetCashLog window = new Notifier.frmNetCashLog();
                window.Show();
                Ui.Pump(300);
                Control accounts = Reach.Get<Control>(window, "accLog"), checks = Reach.Get<Control>(window, "ccLog"), ids = Reach.Get<Control>(window, "idLog");
                Assert.Equal(2, Rows<NetCashAccountLog>(accounts, "bsAccounts").Count());
                Assert.Equal(2, Rows<NetCashCCheckLog>(checks, "bsCChecks").Count());
                Assert.Equal(2, Rows<NetCashIDVerLog>(ids, "bsIDVers").Count());
                DataGridView accountGrid = Reach.Get<DataGridView>(Reach.Get<GridControl>(accounts, "grdReminders"), "Table");
                // The LogTypeID column is found by its data property because its index is not
                // fixed; the lookup must render type 1 for account 1 as its display name.
                DataGridViewColumn logType = accountGrid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "LogTypeID");
                Assert.Equal("Account Creation", accountGrid.Rows.Cast<DataGridViewRow>().First(r => ((NetCashAccountLog)r.DataBoundItem).AccountID == 1).Cells[logType.Index].FormattedValue);

                // Passing a product ID narrows the list to that product's rows and selects the tab
                // that hosts the matching log.
                window.LoadNetcahLogWind("IDVERLOG", 2);
                Assert.Equal(new[] { "two" }, Rows<NetCashIDVerLog>(ids, "bsIDVers").Select(r => r.Name));
                Assert.Same(ids.Parent, Reach.Get<TabControl>(window, "tabLogs").SelectedTab);
                window.LoadNetcahLogWind("CCLOG", 1);
                Assert.Equal(new[] { "with" }, Rows<NetCashCCheckLog>(checks, "bsCChecks").Select(r => r.Name));
                // With no product given, every account row comes back, so the count returns to 2.
                window.LoadNetcahLogWind("ACCLOG");
                Assert.Equal(2, Rows<NetCashAccountLog>(accounts, "bsAccounts").Count());
                window.Dispose();
            });
        }

        [Fact]
        public void CreditCheckResultOpensItsPdfAndARowWithoutOneDoesNothing()
        {
            Tray.Register();
            SeedLogs();
            // Stale PDFs from earlier runs are deleted so the assertions only see files written by
            // this run.
            string folder = Path.Combine(Path.GetTempPath(), "Netcashdoc");
            foreach (string id in new[] { "10", "11" }) File.Delete(Path.Combine(folder, id + ".pdf"));
            Ui.Run(() =>
            {
                ctrlNetCashCCheckLog log = new ctrlNetCashCCheckLog();
                Form host = new Form();
                host.Controls.Add(log);
                host.Show();
                log.LoadData();
                Ui.Pump(300);
                object view = Reach.Get<object>(log, "gridView1");
                DataGridView grid = Reach.Get<DataGridView>(Reach.Get<GridControl>(log, "grdLog"), "Table");
                int result = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "Result").Index;
                // A click on each row's Result cell writes the stored bytes for row 10 to 10.pdf,
                // while row 11 with NULL must write nothing.
                foreach (DataGridViewRow row in grid.Rows)
                    Reach.Call(view, "CellClicked", row.Index, result);
                host.Dispose();
            });
            // The file contents are checked after Ui.Run returns, once the host and log control
            // have been disposed.
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, File.ReadAllBytes(Path.Combine(folder, "10.pdf")));
            Assert.False(File.Exists(Path.Combine(folder, "11.pdf")));
        }

        [Fact]
        public void PayrollCategoriesListsTheStaticCategories()
        {
            Tray.Register();
            // A user-added category is inserted so the window can be shown to ignore it and list
            // only the static Payroll category.
            new Reminders().AddCategory(new SageCSSDK.Kernal.DataLayer.NotifierFunc.Category { CategoryName = "Own" });
            Ui.Run(() =>
            {
                Notifier.frmPayrollCategories window = new Notifier.frmPayrollCategories();
                window.Show();
                Ui.Pump(200);
                Assert.Equal("Static Payroll Categories", window.Text);
                Assert.Equal(new[] { "Payroll" }, Reach.Get<ListBox>(window, "lstCategories").Items.Cast<SageCSSDK.Kernal.DataLayer.NotifierFunc.Category>().Select(c => c.CategoryName));
                window.Dispose();
            });
        }
    }
}
