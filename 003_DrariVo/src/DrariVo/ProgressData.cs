/*
 * Tracks one operation's progress: a current count against a total, a start time, status and
 * description text, and a path. Percent and elapsed values are not stored but recomputed from
 * these fields on each call. Call SetStartTime before the elapsed getters, because an unset start
 * time measures from DateTime.MinValue.
 */
using System;
using System.IO;

namespace DrariVo
{
    public class ProgressData
    {
        //Progress Data Models
        long current;
        public long GetCurrent()
        {
            return current;
        }
        public void SetCurrent(long value)
        {
            current = value;
        }

        long total;
        long elapsedSeconds;
        public long GetElapsedSeconds()
        {
            // Recomputed from DateTime.Now on every call; the field only keeps the last result.
            elapsedSeconds = (long)DateTime.Now.Subtract(startTime).TotalSeconds;
            return elapsedSeconds;
        }
        string elapsedTime = string.Empty;
        public string GetElapsedTime()
        {
            TimeSpan InstallTimeLeft = DateTime.Now.Subtract(startTime);
            // Uses only the Hours component, so whole days are dropped: 26h 5m 3s formats as
            // "02:05:03".
            elapsedTime = InstallTimeLeft.Hours.ToString("00") + ":" +
                                       InstallTimeLeft.Minutes.ToString("00") + ":" +
                                       InstallTimeLeft.Seconds.ToString("00");
            return elapsedTime;
        }

        string status = string.Empty;
        public string GetStatus()
        {
            return status;
        }
        public void SetStatus(string value)
        {
            status = value;
        }
        DateTime startTime;
        public DateTime GetStartTime()
        {
            return startTime;
        }
        public void SetStartTime(DateTime value)
        {
            startTime = value;
        }
        public int GetPercent()
        {
            if (total != 0L)
            {
                // Multiplying before dividing keeps integer precision: current 37 and total 200
                // give 3700 / 200 = 18.
                return (int)((current * 100) / total);
            }
            else
            {
                return 0;
            }

        }
        public long GetTotal()
        {
            return total;
        }
        public void SetTotal(long value)
        {
            total = value;
        }
        string description = string.Empty;
        public string GetDescription()
        {
            return description;
        }
        public void SetDescription(string value)
        {
            description = value;
        }
        string path = string.Empty;
        public String Path
        {
            get { return path; }
            set { path = value; }
        }
    }
}
