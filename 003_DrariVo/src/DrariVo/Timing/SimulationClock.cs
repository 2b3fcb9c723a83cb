/*
 * Measures wall-clock seconds between successive Update calls. Update stores the gap in TimeDelta,
 * raises Tick when Interval is positive and time has passed, then moves LastUpdate to now. The
 * first Update measures from construction.
 */
namespace DrariVo.Timing
{
    using System;
    public class SimulationClock
    {
        private DateTime lastUpdate;

        private double timeDelta;

        /// <summary>
        /// The -1 keeps Tick silent until a positive Interval is set. Interval is only compared
        /// with zero and is never used as a period.
        /// </summary>
        private double interval = -1;

        public event EventHandler Tick;

        public SimulationClock()
        {
            LastUpdate = DateTime.Now;
        }

        public double Update()
        {

            DateTime now = DateTime.Now;
            System.TimeSpan elapsed = now - LastUpdate;

            TimeDelta = elapsed.TotalSeconds;

            // Once Interval is positive, Tick fires on every Update that sees a change in time,
            // not once per Interval. Two calls that read the same DateTime.Now skip it.
            if (Interval > 0 && now != LastUpdate)
            {
                EventHandler handler = Tick;
                if (handler != null)
                {
                    // Handlers receive null EventArgs, so they must not dereference the argument.
                    handler(this, null);
                }
            }

            LastUpdate = now;
            return TimeDelta;
        }

        public double Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        public System.DateTime LastUpdate
        {
            get
            {
                return lastUpdate;
            }
            private set
            {
                lastUpdate = value;
            }
        }

        public double TimeDelta
        {
            get
            {
                return timeDelta;
            }
            private set
            {
                timeDelta = value;
            }
        }
    }
}
