/*
 * Holds one process record: a name, a string-to-string attribute map and six integers, each behind
 * a property that reads or writes its field directly. Nothing is validated or computed, so any
 * value, negative or null included, is kept as given, and unset fields keep their defaults (null
 * for the name and map, 0 for the integers).
 */
using System.Collections.Generic;

namespace DrariVo.AppScanners
{
    public class AppProcessLogin
    {
        private string appName;

        /// <summary>
        /// Stays null until Attributes is assigned, so readers must check it before enumerating.
        /// </summary>
        private Dictionary<string, string> attributes;

        private int processId;

        private int sessionId;

        private int threadCount;

        private int handleCount;

        /// <summary>
        /// Priority and Status are plain integers with no range enforced here.
        /// </summary>
        private int priority;

        private int status;

        public string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                appName = value;
            }
        }

        public Dictionary<string, string> Attributes
        {
            get
            {
                return attributes;
            }
            // Stores the caller's dictionary reference rather than a copy, so later changes made
            // through either side are seen by both.
            set
            {
                attributes = value;
            }
        }

        public int ProcessId
        {
            get
            {
                return processId;
            }
            set
            {
                processId = value;
            }
        }

        public int SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        public int ThreadCount
        {
            get
            {
                return threadCount;
            }
            set
            {
                threadCount = value;
            }
        }

        public int HandleCount
        {
            get
            {
                return handleCount;
            }
            set
            {
                handleCount = value;
            }
        }

        public int Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }

        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }
}
