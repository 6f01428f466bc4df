/*
 * Keeps a local store of news items (Feeds) filled from the server and shows it in a list view,
 * with unread items in bold. On Load the form shows what is stored and starts one background
 * thread. On each pass that thread reads the current settings and, if updates are enabled,
 * downloads and stores the news, then marshals ShowFeeds back to the UI thread. ShowFeeds rebuilds
 * the whole list and reports the unread count. Activating an item marks it read, rebuilds the list
 * and opens its link. A user close only hides the form, so the thread and the store live on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using DevExpress.XtraEditors;
using Notifier.Kernal.DataLayer;
using SageCSSDK;
using SageCSSDK.Kernal;
using SageCSSDK.Kernal.NotifierFunc;

namespace Notifier
{
    /// <summary>
    /// The News window: thSync loads the news items from the server every PollFeedsInterval minutes while
    /// EnableFeedsUpdate is on, keeping only those whose product holds the RssRowFilter setting; opening
    /// an item marks it read. NewItemCountChanged tells the unread count.
    /// </summary>
    public class frmRss : XtraForm
    {
        public delegate void NewItemCountDel(int Count);
        public event NewItemCountDel NewItemCountChanged;
        /// <summary>
        /// StartSync leaves an existing thread alone, so the loop starts at most once per form.
        /// </summary>
        public Thread thSync;

        internal readonly ListView lvFeeds = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
        internal readonly ucLoading ucLoad = new ucLoading { Visible = false, Dock = DockStyle.Top };
        private readonly Feeds feeds = new Feeds();

        public frmRss()
        {
            Text = "News";
            Size = new Size(640, 400);
            lvFeeds.Columns.Add("Title", 300);
            lvFeeds.Columns.Add("Product", 120);
            lvFeeds.Columns.Add("Date", 160);
            lvFeeds.ItemActivate += (s, e) => { if (lvFeeds.SelectedItems.Count > 0) ReadItem((Feed)lvFeeds.SelectedItems[0].Tag); };
            ucLoad.PicImage = AllResources.RSS_32;
            // The list docks last, below the loading control while it shows.
            Controls.Add(lvFeeds);
            Controls.Add(ucLoad);
            Load += (s, e) => { ShowFeeds(); StartSync(); };
            // Only a user close is turned into Hide. Other close reasons, such as the application
            // exiting, let the form close.
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }

        private void StartSync()
        {
            if (thSync != null) return;
            thSync = new Thread(SyncLoop);
            // As a background thread it does not keep the process alive once the foreground
            // threads end.
            thSync.IsBackground = true;
            thSync.Start();
        }

        private void SyncLoop()
        {
            while (true)
            {
                // Settings are read once per pass, so a changed interval, filter or switch takes
                // effect on the next pass.
                Settings settings = Settings.CurrentSettings;
                try
                {
                    if (settings.EnableFeedsUpdate)
                    {
                        DownloadFeeds(settings.RssRowFilter);
                        BeginInvoke(new MethodInvoker(ShowFeeds));
                    }
                }
                catch (Exception ex)
                {
                    LibUtility.LogException(ex, "News", EventLogEntryType.Warning);
                }
                // The sleep is at least one minute: an interval of 0 or less becomes 1, and 15
                // gives 15 × 60000 = 900000 ms. The sleep also follows a pass that failed.
                Thread.Sleep(Math.Max(1, settings.PollFeedsInterval) * 60000);
            }
        }

        /// <summary>Asks the server for its news (tab-separated: id, title, description, link, product, date) and stores the items the filter keeps.</summary>
        internal void DownloadFeeds(string RowFilter)
        {
            // This method runs on the sync thread, so its UI work goes through BeginInvoke.
            BeginInvoke(new MethodInvoker(() => { ucLoad.PercentChanged(0); ucLoad.Visible = true; }));
            try
            {
                string answer;
                using (WebClient client = Communication.CreateNewWebClient())
                using (ManualResetEvent done = new ManualResetEvent(false))
                {
                    // The download's events come on pool threads while this thread waits for its end.
                    DownloadDataCompletedEventArgs result = null;
                    client.Headers.Add("reqtype", "news");
                    client.DownloadProgressChanged += (s, e) => BeginInvoke(new MethodInvoker(() => ucLoad.PercentChanged(e.ProgressPercentage)));
                    // The completed handler stores its arguments and releases the wait. Any error
                    // is rethrown on this thread, and the loop's catch logs it.
                    client.DownloadDataCompleted += (s, e) => { result = e; done.Set(); };
                    client.DownloadDataAsync(new Uri(Globals.ServerUrl));
                    done.WaitOne();
                    if (result.Error != null)
                        throw result.Error;
                    answer = Encoding.UTF8.GetString(result.Result);
                }
                foreach (string line in answer.Split('\n'))
                {
                    // A trailing \r is removed so the date field parses. Lines with fewer than six
                    // fields are skipped, including the empty last line after a final newline.
                    string[] f = line.TrimEnd('\r').Split('\t');
                    if (f.Length < 6) continue;
                    // Matches the product field as a case-insensitive substring, so filter "pay"
                    // keeps product "Payroll". An empty filter keeps every line.
                    if (!string.IsNullOrEmpty(RowFilter) && f[4].IndexOf(RowFilter, StringComparison.OrdinalIgnoreCase) < 0) continue;
                    // DateTime.Parse uses the current culture. A date it cannot read throws and
                    // ends the pass, and the lines already added stay stored.
                    feeds.AddFeed(f[0], f[1], f[2], f[3], f[4], DateTime.Parse(f[5]));
                }
            }
            finally
            {
                // The loading control is hidden even when the download or the parsing throws.
                BeginInvoke(new MethodInvoker(() => ucLoad.Visible = false));
            }
        }

        internal void ShowFeeds()
        {
            lvFeeds.BeginUpdate();
            lvFeeds.Items.Clear();
            int unread = 0;
            foreach (OrderedTable row in feeds.GetAllFeeds())
            {
                // Each stored row is copied into a Feed, so the item's Tag carries the values
                // ReadItem needs.
                Feed feed = DataUtility.CopyValuesFrom<Feed>(row);
                ListViewItem item = new ListViewItem(new[] { feed.Title, feed.Product, feed.PubDate.ToString() }) { Tag = feed };
                // Each unread row gets a bold font and adds one to the count passed to
                // NewItemCountChanged.
                if (!feed.IsRead) { item.Font = new Font(lvFeeds.Font, FontStyle.Bold); unread++; }
                lvFeeds.Items.Add(item);
            }
            lvFeeds.EndUpdate();
            NewItemCountChanged?.Invoke(unread);
        }

        internal void ReadItem(Feed feed)
        {
            // The item is marked before the list is rebuilt, so it shows as read and the reported
            // count drops.
            feeds.MarkRead(feed.FeedID);
            ShowFeeds();
            if (!string.IsNullOrEmpty(feed.Link))
            {
                // Opens the link through the shell, which for a web address normally means the
                // default browser. A failure to start it is ignored.
                try { Process.Start(new ProcessStartInfo(feed.Link) { UseShellExecute = true }); }
                catch (Exception) { }
            }
        }
    }
}
