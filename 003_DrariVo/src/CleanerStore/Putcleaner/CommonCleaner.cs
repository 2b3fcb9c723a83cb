using System.Collections.Generic;

namespace CleanerStore.Putcleaner
{
    /// <summary>The browser traces the last scan found, which the store (CleanerStore.SystemCleanerStore.InsertBrowserTraces) keeps with the temp files.</summary>
    public static class CommonCleaner
    {
        public static class BrowserHistoryHandler
        {
            public static List<BrowserHistoryTracker> BrowserHistoryList = new List<BrowserHistoryTracker>();
        }
    }
}
