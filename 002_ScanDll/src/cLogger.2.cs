/*
 * Appends pipe-separated log lines to a file named by the shared log file name, inside a folder
 * taken from shared settings. Area, ClassName and FunctionName are set once by the owner and are
 * stamped on every later line. Each write opens the file, appends and closes it, so no file stays
 * open between calls. Failures never throw to the caller; they only turn the return value false.
 */
using System;
using System.IO;

namespace ScanDll
{
    public class cLogger : IDisposable
    {
        #region Local Variables
        private string m_LogPath;
        private bool m_Logging;
        private string m_Area;
        private string m_ClassName;
        private string m_FunctionName;
        #endregion

        #region Local Objects
        /// <summary>
        /// Holds the writer only during one WriteLog call; if writing throws before Close, it stays
        /// set and Dispose releases it.
        /// </summary>
        private StreamWriter oStreamWriter;
        #endregion

        #region Public Properties
        public string LogPath
        {
            get
            {
                return m_LogPath;
            }
            set
            {
                m_LogPath = value;
                // Ensures a trailing backslash, e.g. "C:\Logs" becomes "C:\Logs\" while "C:\Logs\"
                // is kept.
                if (m_LogPath[m_LogPath.Length - 1].ToString() != @"\")
                    m_LogPath = m_LogPath + @"\";
            }
        }
        public bool Logging
        {
            get
            {
                return m_Logging;
            }
            set
            {
                m_Logging = value;
            }
        }
        public string Area
        {
            get
            {
                return m_Area;
            }
            set
            {
                m_Area = value;
            }
        }
        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
            set
            {
                m_ClassName = value;
            }
        }
        public string FunctionName
        {
            get
            {
                return m_FunctionName;
            }
            set
            {
                m_FunctionName = value;
            }
        }
        #endregion

        #region Constructor
        public cLogger()
        {
            try
            {
                m_Logging = true;
                // Assigns the field directly, so the setter's trailing-backslash step is skipped;
                // Path.Combine in WriteLog accepts either form.
                this.m_LogPath = cGlobal.LogPath;
            }
            catch { }
        }
        #endregion

        #region Deconstructor
        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~cLogger()
        {
            this.Dispose(false);
        }
        #endregion

        #region Public Methods
        public bool WriteLog(string sFunctionName, string sMessage)
        {
            bool oReturn = true;
            try
            {
                if (m_Logging == true)
                {
                    m_FunctionName = sFunctionName;
                    // Returns the inner result, so the outer catch only covers the assignment;
                    // when Logging is false nothing is written and true is returned.
                    return WriteLog(sMessage);
                }
            }
            catch
            {
                oReturn = false;
            }
            return oReturn;
        }

        public bool WriteLog(string sMessage)
        {
            bool oReturn = true;
            try
            {
                if (m_Logging == true)
                {
                    string sLogFileName = Path.Combine(m_LogPath, cGlobal.LogFileName);
                    if (!Directory.Exists(m_LogPath))
                    {
                        Directory.CreateDirectory(m_LogPath);
                    }
                    string sInfo = string.Empty;
                    // Produces "time|Area|ClassName|FunctionName|message" plus a newline, and
                    // WriteLine adds another, so entries are separated by a blank line.
                    sInfo = DateTime.Now + "|" + this.m_Area + "|" + this.m_ClassName + "|" + this.m_FunctionName + "|" + sMessage + Environment.NewLine;
                    oStreamWriter = File.AppendText(sLogFileName);
                    oStreamWriter.WriteLine(sInfo);
                    oStreamWriter.Close();
                }
            }
            catch
            {
                oReturn = false;
            }
            return oReturn;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The flag is not used; both the finalizer path and Dispose() release the same writer.
        /// </summary>
        private void Dispose(bool bDisposing)
        {
            if (oStreamWriter != null)
            {
                oStreamWriter.Dispose();
                oStreamWriter = null;
            }
        }
        #endregion
    }
}
