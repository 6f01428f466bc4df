// Stand-in for the connected-services library: reminders, settings, registration and news
// (only the members the project calls), kept in ESSSync.vdb6 and the user's registry.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using Microsoft.Win32;
using SageCSSDK.Kernal.DataFunc;
using SageCSSDK.Kernal.DataLayer.NotifierFunc;
using SageCSSDK.Kernal.PollingReminders;

namespace SageCSSDK.Kernal.NotifierFunc
{
    public class Reminders
    {
        public enum Status { Uncomplete = 0, In_Progress = 1, Complete = 2 }
        public enum Priority { Default = 0, Low = 1, Normal = 2, High = 3 }
        public enum OccurenceType { One_Time = 0, Daily = 1, Weekly = 2, Monthly = 3, Annually = 4 }

        public class EnumClass
        {
            public object Value { get; set; }
            public string Name { get; set; }
        }

        internal const string ReminderColumns = "ReminderID,CategoryID,SnoozeID,Subject,Description,Link,DueDate,StartDate,EndDate,LastReminded,Dismissed,Occurrence,Status,Priority,Complete,ProductID";

        /// <summary>Reminders not dismissed that are due by the end of today; with AllPending, every one not dismissed.</summary>
        public Reminder[] GetAllDueReminders(bool AllPending)
        {
            List<Reminder> list = EssDb.Select<Reminder>("SELECT * FROM Reminder WHERE Dismissed = 0 AND (@p0 OR DueDate < @p1) ORDER BY DueDate", AllPending, DateTime.Today.AddDays(1));
            Dictionary<string, Category> categories = new Dictionary<string, Category>();
            foreach (Category c in GetAllReminderCategories()) categories[c.CategoryID] = c;
            Dictionary<string, Snooze> snoozes = new Dictionary<string, Snooze>();
            foreach (Snooze s in GetAllReminderSnoozes()) snoozes[s.SnoozeID] = s;
            foreach (Reminder r in list)
            {
                Category c; Snooze s;
                r.Category = categories.TryGetValue(r.CategoryID ?? "", out c) ? c : new Category { CategoryID = r.CategoryID, CategoryName = "" };
                r.Snooze = snoozes.TryGetValue(r.SnoozeID ?? "", out s) ? s : new Snooze { SnoozeID = r.SnoozeID, Description = "", Min = 0 };
            }
            return list.ToArray();
        }

        public Category[] GetAllReminderCategories()
        {
            return EssDb.Select<Category>("SELECT * FROM Category ORDER BY CategoryName").ToArray();
        }

        public Snooze[] GetAllReminderSnoozes()
        {
            return EssDb.Select<Snooze>("SELECT * FROM Snooze ORDER BY Min").ToArray();
        }

        public void AddReminder(Reminder rmd)
        {
            if (string.IsNullOrEmpty(rmd.ReminderID))
                rmd.ReminderID = Guid.NewGuid().ToString();
            UpdateReminder(rmd);
        }

        public void UpdateReminder(Reminder rmd)
        {
            if (rmd.Snooze != null) rmd.SnoozeID = rmd.Snooze.SnoozeID;
            EssDb.Save("Reminder", rmd, ReminderColumns.Split(','));
        }

        public void AddCategory(Category category)
        {
            category.CategoryID = Guid.NewGuid().ToString();
            UpdateCategory(category);
        }

        public void UpdateCategory(Category category)
        {
            EssDb.Save("Category", category, "CategoryID", "CategoryName", "Static");
        }
    }

    /// <summary>The settings store; SettingsConf is the same store under its other name.</summary>
    public class Settings : SettingsDefinition
    {
        public delegate void SettingsChangedDel(SettingsDefinition NewSettings);

        static Settings current;

        public static Settings CurrentSettings
        {
            get
            {
                if (current == null) RefreshCurrentSettings();
                return current;
            }
        }

        public static void RefreshCurrentSettings()
        {
            current = EssDb.Select<Settings>("SELECT EnableApplications, EnableApplicationsComm, EnableFeedsUpdate, EnableReminders, EnableRss, RssRowFilter, " +
                "PollFeedsInterval, PollRemindersInterval, ProxyAddress, ProxyUser, ProxyPassword FROM Settings WHERE Id = 1")[0];
        }

        public static void UpdateSettings(SettingsDefinition NewSettings)
        {
            EssDb.Execute("UPDATE Settings SET EnableApplications = @p0, EnableApplicationsComm = @p1, EnableFeedsUpdate = @p2, EnableReminders = @p3, EnableRss = @p4, " +
                "RssRowFilter = @p5, PollFeedsInterval = @p6, PollRemindersInterval = @p7, ProxyAddress = @p8, ProxyUser = @p9, ProxyPassword = @p10 WHERE Id = 1",
                NewSettings.EnableApplications, NewSettings.EnableApplicationsComm, NewSettings.EnableFeedsUpdate, NewSettings.EnableReminders, NewSettings.EnableRss,
                NewSettings.RssRowFilter, NewSettings.PollFeedsInterval, NewSettings.PollRemindersInterval, NewSettings.ProxyAddress, NewSettings.ProxyUser, NewSettings.ProxyPassword);
            RefreshCurrentSettings();
        }

        public static int SendErrCount
        {
            get { return Convert.ToInt32(EssDb.Scalar("SELECT SendErrCount FROM Settings WHERE Id = 1")); }
        }

        public static void UpdateSendErrCount(int Count)
        {
            EssDb.Execute("UPDATE Settings SET SendErrCount = @p0 WHERE Id = 1", Count);
        }
    }

    public class SettingsConf : Settings
    {
    }

    public class Notifier
    {
        public enum AutoRunFor { CurrentUser, AllUsers }
        public enum RunResult { Already_Running, Started, Not_Found }

        const string RunKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        const string RunName = "Payroll Notification Service";

        /// <summary>HKCU SOFTWARE\Connected Services Path when that folder exists, else empty.</summary>
        public string ProgramDirectory
        {
            get
            {
                string path = Registry.GetValue(EssDb.RegKey, "Path", null) as string;
                return path != null && Directory.Exists(path) ? path : string.Empty;
            }
        }

        public void RegisterForStartUp(AutoRunFor RunFor)
        {
            string key = RunFor == AutoRunFor.CurrentUser ? RunKey : RunKey.Replace("HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE");
            Registry.SetValue(key, RunName, string.Format("\"{0}\"", System.Windows.Forms.Application.ExecutablePath));
        }

        public bool IsStartUpShellRegistered(AutoRunFor RunFor)
        {
            string key = RunFor == AutoRunFor.CurrentUser ? RunKey : RunKey.Replace("HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE");
            return Registry.GetValue(key, RunName, null) != null;
        }

        public void UnRegisterFromStartUp()
        {
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                if (run != null) run.DeleteValue(RunName, false);
            }
        }

        /// <summary>Starts Notifier.exe from the program folder unless it already runs.</summary>
        public RunResult RunNotifier()
        {
            if (!string.IsNullOrEmpty(Registry.GetValue(EssDb.RegKey, "HttpPort", null) as string) && HttpAnswers())
                return RunResult.Already_Running;
            string exe = Path.Combine(ProgramDirectory, "Notifier.exe");
            if (ProgramDirectory == string.Empty || !File.Exists(exe))
                return RunResult.Not_Found;
            Process.Start(exe);
            return RunResult.Started;
        }

        static bool HttpAnswers()
        {
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                    client.DownloadString(string.Format("http://127.0.0.1:{0}/ping", Registry.GetValue(EssDb.RegKey, "HttpPort", null)));
                return true;
            }
            catch (System.Net.WebException)
            {
                return false;
            }
        }
    }

    public class SysProducts
    {
        public SysProduct[] GetAllSysProducts()
        {
            return EssDb.Select<SysProduct>("SELECT * FROM SysProduct ORDER BY ProductID").ToArray();
        }
    }

    /// <summary>The news items the News window reads.</summary>
    public class Feeds
    {
        /// <summary>Every stored item (FeedID, Title, Description, Link, Product, PubDate, IsRead), newest first.</summary>
        public List<OrderedTable> GetAllFeeds()
        {
            return SQLUtility.ExecuteReaderReturns(EssDb.Connection(), "SELECT * FROM Feed ORDER BY PubDate DESC", null, true);
        }

        /// <summary>Stores an item from the server, keeping whether it was read.</summary>
        public void AddFeed(string FeedID, string Title, string Description, string Link, string Product, DateTime PubDate)
        {
            EssDb.Execute("INSERT OR IGNORE INTO Feed (FeedID, Title, Description, Link, Product, PubDate, IsRead) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)",
                FeedID, Title, Description, Link, Product, PubDate);
        }

        public void MarkRead(string FeedID)
        {
            EssDb.Execute("UPDATE Feed SET IsRead = 1 WHERE FeedID = @p0", FeedID);
        }
    }
}
