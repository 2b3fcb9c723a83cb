/*
 * Appends delimited text lines to a log file for one caller at a time. The default constructor
 * takes its folder from static settings read once when the type is first used. The three-argument
 * constructor takes a folder, file name and separator, and creates the folder and an empty file up
 * front. Area, ClassName and the method name set by wV9 are stored on the instance and go into
 * every later line that cV6 writes. Each write opens the file, appends and closes it, so no handle
 * is held between calls.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace JdY
{
    public class RdI : IDisposable
    {
        private string logPath;
        private bool use;
        private string area;
        private string m_ClassName;
        private string methodName;
        private string filePath;
        private string directoryPath;
        public bool Initialized;
        private StreamWriter writer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string separator;

        public static string DefaultLogPath;
        public static string LogFileName;

        public string LogPath
        {
            get
            {
                return logPath;
            }
            set
            {
                logPath = value;
                // A null value throws NullReferenceException and an empty string throws
                // IndexOutOfRangeException, because the last character is read before any check.
                // Example: "C:\\Logs" becomes "C:\\Logs\\", and "C:\\Logs\\" is left as it is.
                char c = logPath[logPath.Length - 1];
                if (c.ToString() != "\\")
                {
                    logPath += "\\";
                }
            }
        }

        public bool Use
        {
            get
            {
                bool enabled = this.use;
                return enabled;
            }
            set
            {
                this.use = value;
            }
        }

        public string Area
        {
            get
            {
                string value = area;
                return value;
            }
            set
            {
                area = value;
            }
        }

        public string ClassName
        {
            get
            {
                string m_ClassName = this.m_ClassName;
                return m_ClassName;
            }
            set
            {
                this.m_ClassName = value;
            }
        }

        public string MethodName
        {
            get
            {
                string value = methodName;
                return value;
            }
            set
            {
                methodName = value;
            }
        }

        private string FilePath
        {
            get
            {
                string value = filePath;
                return value;
            }
            set
            {
                filePath = value;
                // Keeps directoryPath in step with filePath.
                directoryPath = Path.GetDirectoryName(filePath);
            }
        }

        private string Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }

        static RdI()
        {
            // Runs once, before the first instance is created or the first static member is used.
            DefaultLogPath = bDP.yDo.LogFolder();
            LogFileName = bDP.yDo.LogFileName;
        }

        public RdI()
        {
            Initialized = true;
            try
            {
                use = true;
                // This writes the field directly and skips the LogPath setter, so no trailing
                // backslash is added. filePath and separator stay null, which makes cV6 fall back
                // to LogFileName and "|".
                logPath = DefaultLogPath;
            }
            catch
            {
            }
        }

        public RdI(string DirPath, string FileName, string Separator)
        {
            // Set before the try block, so it is true even when creating the folder or file throws
            // and the exception is swallowed.
            Initialized = true;
            try
            {
                use = true;
                logPath = DirPath;
                FilePath = Path.Combine(logPath, FileName);
                this.Separator = Separator;
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                if (!File.Exists(this.FilePath))
                {
                    // CreateNew throws if the file appears after the Exists check, and that
                    // exception is swallowed by the catch below.
                    FileStream fileStream = new FileStream(this.FilePath, FileMode.CreateNew, FileAccess.Write);
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        ~RdI()
        {
            Dispose(fDisposing: false);
        }

        public string getGlobalLoggerPath()
        {
            string globalPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), cqVA.pqVB.GetCompanyName(), cqVA.pqVB.ProductName, bDP.yDo.LogFolderName);

            // Creates the folder on the first call, so callers get back a path that exists.
            if (!Directory.Exists(globalPath))
            {
                Directory.CreateDirectory(globalPath);
            }

            return globalPath;
        }

        public bool wV9(string methodName, string message)
        {
            bool flag = true;
            try
            {
                // When logging is off, nothing is stored and the method returns true.
                if (use)
                {
                    // The stored method name stays in effect for later direct cV6 calls until wV9
                    // is called again.
                    this.methodName = methodName;
                    flag = cV6(message);
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        public bool cV6(string data)
        {
            bool flag = true;
            try
            {
                if (use)
                {
                    // Writes to the FilePath given to the three-argument constructor, or else to the
                    // static LogFileName under logPath.
                    string path = filePath ?? Path.Combine(logPath, LogFileName);
                    string sep = separator ?? "|";
                    // Only logPath is checked. A path from the three-argument constructor sits
                    // inside logPath because it was built from it.
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                    string value = string.Empty;
                    // Each line is split by the separator (a pipe by default): local timestamp,
                    // area, class, method, message.
                    // The text already ends in a newline and WriteLine adds another, so every
                    // entry is followed by a blank line.
                    value = DateTime.Now + sep + area + sep + m_ClassName + sep + methodName + sep + data + Environment.NewLine;
                    // A new writer is created on every call and closed right after the write, so
                    // the field holds a closed writer between calls.
                    writer = File.AppendText(path);
                    writer.WriteLine(value);
                    writer.Close();
                }
            }
            catch
            {
                // Any I/O failure is reported only through the false return value.
                flag = false;
            }
            return flag;
        }

        public bool YVq(string info, Exception ex)
        {
            bool result;
            try
            {
                // Logs through cV6, so the result is false when cV6 fails and true when logging is
                // off. A null ex throws in ex.ToString(), which the catch below turns into a trace
                // line and false.
                result = cV6(string.Format("Exception: Message:{0}\text:{1}", info, ex.ToString()));
            }
            catch (Exception ex2)
            {
                Trace.WriteLine(ex2.Message);
                result = false;
            }
            return result;
        }

        private static string GetStackTrace()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Frame 0 is this method itself, and the frames of its callers follow it.
            StackTrace stackTrace = new StackTrace(fNeedFileInfo: true);
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                // Frame text already contains line breaks. These are stripped so that each frame
                // takes exactly one line.
                stringBuilder.AppendLine(frame.ToString().Replace("\r\n", ""));
            }
            return stringBuilder.ToString();
        }

        public void Dispose()
        {
            // Releases the writer and then skips the finalizer, since there is nothing left for it
            // to do.
            Dispose(fDisposing: true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool fDisposing)
        {
            if (writer != null)
            {
                writer.Dispose();
                // Clearing the field makes any further Dispose calls do nothing.
                writer = null;
            }
        }
    }

}
