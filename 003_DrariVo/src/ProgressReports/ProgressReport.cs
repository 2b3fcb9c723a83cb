using System;

namespace ProgressReports
{
    /// <summary>
    /// A progress report of the scan engine, the database loader, the updater and the archive
    /// tools: the message to show, the item at work, the counts and when the work began.
    /// </summary>
    public class ProgressReport
    {
        private string message;
        private bool showProgress;
        private DateTime startedAt;
        private int processed;
        private int total;

        /// <summary>The message to show.</summary>
        public string GetMessage()
        {
            return message;
        }

        public void SetMessage(string value)
        {
            message = value;
        }

        /// <summary>The message under its other name.</summary>
        public string StatusText
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>The file or key at work.</summary>
        public string FullPath { get; set; }

        public void SetFullPath(string value)
        {
            FullPath = value;
        }

        /// <summary>Where the item at work lies: file system, registry, memory and the like.</summary>
        public pee.pex.eScanArea ScanArea { get; set; }

        /// <summary>Second line of the report.</summary>
        public string SecondLine { get; set; }

        /// <summary>True while a progress bar goes with the message.</summary>
        public void SetShowProgress(bool value)
        {
            showProgress = value;
        }

        public bool GetShowProgress()
        {
            return showProgress;
        }

        /// <summary>When the work began.</summary>
        public void SetStartedAt(DateTime value)
        {
            startedAt = value;
        }

        /// <summary>Units done so far.</summary>
        public int GetProcessed()
        {
            return processed;
        }

        public void SetProcessed(int value)
        {
            processed = value;
        }

        /// <summary>Units in all.</summary>
        public void SetTotal(int value)
        {
            total = value;
        }
    }
}
