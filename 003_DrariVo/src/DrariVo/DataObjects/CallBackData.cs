using System;
using pee;

namespace DrariVo.DataObjects
{
    /// <summary>
    /// This class carries the scan status as event arguments
    /// </summary>
    public class CallBackData : EventArgs
    {
        /// <summary>
        /// This enum holds the status the area which was scanned.
        /// </summary>
        private pex.eScanArea scanArea;

        public pex.eScanArea ScanArea
        {
            get
            {
                return scanArea;
            }
            set
            {
                scanArea = value;
            }
        }

        /// <summary>
        /// This variable will be used to return scanid to called status update 
        /// </summary>
        private string scanId;

        /// <summary>
        /// This function sets the scan id inside thiss function
        /// </summary>
        public string ScanId
        {
            get { return scanId; }
            set { scanId = value; }
        }
        /// <summary>
        /// The path currently being scanned.
        /// </summary>
        public string currentPath;

        /// <summary>
        /// The field behind this property is public too, so callers can set it either way with the
        /// same result.
        /// </summary>
        public string CurrentPath
        {
            get { return currentPath; }
            set { currentPath = value; }
        }

        /// <summary>
        /// This variable will be used to get the last updation time .
        /// </summary>
        public DateTime previousTime;

        public DateTime PreviousTime
        {
            get { return previousTime; }
            set { previousTime = value; }
        }

        /// <summary>
        /// This variable declares the amount of time the scanner has been in scanning mode
        /// </summary>
        public int timeElapsed;

        /// <summary>
        /// The unit is not set here; producers and consumers have to agree on it, and the same goes
        /// for ScanDuration.
        /// </summary>
        public int TimeElapsed
        {
            get { return timeElapsed; }
            set { timeElapsed = value; }
        }
      /// <summary>
        /// This function determines is the scan cancel is started
        /// </summary>
        private bool isCancelStarted;

        /// <summary>
        /// Set while a cancel is in progress so listeners can stop showing updates for that scan.
        /// </summary>
        public bool IsCancelStarted
        {
            get { return isCancelStarted; }
            set { isCancelStarted = value; }
        }

        /// <summary>
        /// This functionk processes the status update gor the progress bar on the scan status
        /// </summary>
        private int progress;

        /// <summary>
        /// No range is enforced; a progress bar that expects 0 to 100 relies on the sender to clamp
        /// the value.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        /// <summary>
        /// Amount of time the scan process has taken
        /// </summary>
        public int scanDuration;

        public int ScanDuration
        {
            get { return scanDuration; }
            set { scanDuration = value; }
        }

    }
}
