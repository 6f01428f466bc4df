// Stand-in for the connected-services library: the rows of its reminder, settings and product
// store (only the members the project calls).
using System;
using SageCSSDK.Kernal.NotifierFunc;

namespace SageCSSDK.Kernal.DataLayer.NotifierFunc
{
    public class Category
    {
        public string CategoryID { get; set; }
        public string CategoryName { get; set; }
        public bool Static { get; set; }
    }

    public class Snooze
    {
        public string SnoozeID { get; set; }
        public string Description { get; set; }
        public int Min { get; set; }
    }

    public class Reminder : ICloneable
    {
        public string ReminderID { get; set; }
        public string CategoryID { get; set; }
        public string SnoozeID { get; set; }
        public Category Category { get; set; }
        public Snooze Snooze { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime LastReminded { get; set; }
        public bool Dismissed { get; set; }
        public Reminders.OccurenceType Occurrence { get; set; }
        public Reminders.Status Status { get; set; }
        public Reminders.Priority Priority { get; set; }
        public short Complete { get; set; }
        public int ProductID { get; set; }

        /// <summary>Time until the reminder shows (whole seconds, rounded up): its due date, or the end of its snooze after the last showing.</summary>
        public TimeSpan RunsInNextTimeSpan
        {
            get
            {
                DateTime next = DueDate;
                if (LastReminded != DateTime.MinValue)
                {
                    DateTime snoozed = LastReminded.AddMinutes(Snooze == null ? 0 : Snooze.Min);
                    if (snoozed > next) next = snoozed;
                }
                return TimeSpan.FromSeconds(Math.Ceiling((next - DateTime.Now).TotalSeconds));
            }
        }

        /// <summary>Whole minutes until the reminder shows, rounded up: 0 once it is due.</summary>
        public int RunsInNextMinutes
        {
            get { return (int)Math.Ceiling(RunsInNextTimeSpan.TotalMinutes); }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class SettingsDefinition
    {
        public bool EnableApplications { get; set; }
        public bool EnableApplicationsComm { get; set; }
        public bool EnableFeedsUpdate { get; set; }
        public bool EnableReminders { get; set; }
        public bool EnableRss { get; set; }
        public string RssRowFilter { get; set; }
        public int PollFeedsInterval { get; set; }
        public int PollRemindersInterval { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
    }
}

namespace SageCSSDK.Kernal.PollingReminders
{
    /// <summary>A product registered with the library, whose live reminders are polled.</summary>
    public class SysProduct
    {
        public int ProductID { get; set; }
        public string SerialNo { get; set; }
        public string AppVersion { get; set; }
        public string ProductName { get; set; }
    }
}
