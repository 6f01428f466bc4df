using System;
using System.Threading;

namespace Notifier.Kernal.DataLayer
{
    /// <summary>One news item of the News window.</summary>
    public class Feed
    {
        /// <summary>The thread that loads the items' images while one runs; the tray program ends it on exit.</summary>
        public static Thread thPhoto;

        public string FeedID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public string Product { get; set; }
        public DateTime PubDate { get; set; }
        public bool IsRead { get; set; }
    }
}
