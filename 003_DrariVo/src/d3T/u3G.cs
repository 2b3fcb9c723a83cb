using hEj;

namespace d3T
{
    /// <summary>
    /// Stand-in for the updater of the program and its signature database, whose update server
    /// is not at hand here. It keeps the handlers the screens register and the stop request; it
    /// is never busy, the update check cannot reach the server, and installing ends at once with
    /// the finished handler, nothing installed.
    /// </summary>
    public class u3G
    {
        public delegate void oqJX(string message, bool showProgress, bool success);
        public delegate void QqJD(string message, bool showProgress);
        public delegate void kqJt(PEC progress);
        public delegate void sqJW(PEC progress, bool completed);
        public delegate void wqJk(PEC status);
        public delegate void cqJs(string message, bool showProgress);

        private oqJX finished;
        private QqJD initialized;
        private kqJt progress;
        private sqJW downloadProgress;
        private wqJk downloadStatus;
        private cqJs install;
        private bool stopRequested;

        /// <summary>State of the update at work; cleared when it is over.</summary>
        public object u0E { get; set; }

        public void TnO(oqJX handler) { finished = handler; }

        public void rn5(QqJD handler) { initialized = handler; }

        public void LnE(kqJt handler) { progress = handler; }

        public void anv(sqJW handler) { downloadProgress = handler; }

        public void hnf(wqJk handler) { downloadStatus = handler; }

        public void jnI(cqJs handler) { install = handler; }

        /// <summary>Asks an update at work to stop (true), or clears that request (false).</summary>
        public void mnn(bool stop)
        {
            stopRequested = stop;
        }

        /// <summary>True when the last update was stopped, so its end message is not shown.</summary>
        public bool Bn3()
        {
            return stopRequested;
        }

        /// <summary>True while an update runs.</summary>
        public bool znx()
        {
            return false;
        }

        /// <summary>
        /// Asks the update server for a new signature database or program; the server is not at
        /// hand, so the answer is always ConnectionError and nothing is installed.
        /// </summary>
        public pee.pex.eUpdateStatus C3A(bool showProgressBar)
        {
            return pee.pex.eUpdateStatus.ConnectionError;
        }

        /// <summary>The check as the main window starts it (program and database alike).</summary>
        public pee.pex.eUpdateStatus T3b(bool showProgressBar, bool checkProgram)
        {
            return C3A(showProgressBar);
        }

        /// <summary>The check the main window runs in the background at start; its answer is not kept.</summary>
        public void Q3C()
        {
            C3A(false);
        }

        /// <summary>Fetches the offers of the utility kit from the server: none here.</summary>
        public void dnc()
        {
        }

        /// <summary>What the server last answered of the program's offer; none here.</summary>
        public ServerOffer N0O
        {
            get { return null; }
        }

        public class ServerOffer
        {
            private int offerType;

            public int BuP()
            {
                return offerType;
            }
        }

        /// <summary>Installs what the check found: here nothing, and the update ends.</summary>
        public void F3P()
        {
            if (finished != null)
            {
                finished(string.Empty, false, false);
            }
        }
    }
}
