using System;

namespace hEj
{
    /// <summary>
    /// A progress report of the scan engine, the database loader, the updater and the archive
    /// tools: the message to show, the item at work, the counts and when the work began.
    /// </summary>
    public class PEC
    {
        private string message;
        private bool showProgress;
        private DateTime startedAt;
        private int processed;
        private int total;

        /// <summary>The message to show.</summary>
        public string gE3()
        {
            return message;
        }

        public void PEn(string value)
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

        public void REJ(string value)
        {
            FullPath = value;
        }

        /// <summary>Where the item at work lies: file system, registry, memory and the like.</summary>
        public pee.pex.eScanArea ScanArea { get; set; }

        /// <summary>Second line of the report.</summary>
        public string xE1 { get; set; }

        /// <summary>True while a progress bar goes with the message.</summary>
        public void mEE(bool value)
        {
            showProgress = value;
        }

        public bool iZr()
        {
            return showProgress;
        }

        /// <summary>When the work began.</summary>
        public void bEe(DateTime value)
        {
            startedAt = value;
        }

        /// <summary>Units done so far.</summary>
        public int uEh()
        {
            return processed;
        }

        public void cEv(int value)
        {
            processed = value;
        }

        /// <summary>Units in all.</summary>
        public void aEf(int value)
        {
            total = value;
        }
    }
}
