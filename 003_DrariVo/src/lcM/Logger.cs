/*
 * Appends one delimited, timestamped line per message to a text file, built from the area, class
 * name and method name set on the instance plus the message text. The constructor that takes a
 * path fixes the target file and creates its directory and an empty file up front. The
 * parameterless constructor leaves the file unset, so Write falls back to the static LogFileName
 * under the log path. Each write opens, appends to and closes the file itself. Errors are
 * swallowed and surface only as a false return.
 */
namespace lcM
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Text;

	public class Logger : IDisposable
	{
		private string logPath;

		private bool enabled;

		private string area;

		private string m_ClassName;

		private string methodName;

		private string logFile;

		private string logDirectory;

		public bool IsActive;

		private StreamWriter writer;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;

		public static string DefaultLogPath;

		public static string LogFileName;

		public string LogPath
		{
			get
			{
				string a = this.logPath;
				return a;
			}
			set
			{
				this.logPath = value;
				bool a;
				// Reads the last character, so the value must be non-empty; the separator is added
				// only when missing, so a path that already ends with it is kept as given.
				char c = this.logPath[this.logPath.Length - 1];
				a = c.ToString() != hECL.BECh.EECs(1282);
				if (a)
				{
					this.logPath += hECL.BECh.EECs(1282);
				}
			}
		}

		public string Area
		{
			get
			{
				string a = this.area;
				return a;
			}
			set
			{
				this.area = value;
			}
		}

		public Logger()
		{
			IEJ6.jEJB.PE0K();
			this.IsActive = true;
			try
			{
				this.enabled = true;
				this.logPath = Logger.DefaultLogPath;
			}
			catch
			{
			}
		}

		public Logger(string path, string name, string text)
		{
			IEJ6.jEJB.PE0K();
			this.IsActive = true;
			try
			{
				this.enabled = true;
				this.logPath = path;
				// Until this runs, logFile is null, and Write relies on that to choose its
				// fallback file name.
				this.SetLogFile(nO8.xO4.QOp(this.logPath, name));
				this.SetDescription(text);
				// Any failure in these steps is caught below, leaving an instance whose later
				// writes return false instead of throwing.
				bool flag = !Directory.Exists(this.logPath);
				if (flag)
				{
					Directory.CreateDirectory(this.logPath);
				}
				bool flag2 = !File.Exists(this.GetLogFile());
				if (flag2)
				{
					// CreateNew runs only after the existence check, so an existing log is never
					// truncated.
					FileStream fileStream = new FileStream(this.GetLogFile(), FileMode.CreateNew, FileAccess.Write);
					fileStream.Close();
					fileStream.Dispose();
				}
			}
			catch (Exception)
			{
			}
		}

		~Logger()
		{
			this.Dispose(false);
		}

		public string GetCommonDataFolder()
		{
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), hQMj.gQMs.JQSr);
			bool flag = !Directory.Exists(text);
			if (flag)
			{
				Directory.CreateDirectory(text);
			}
			string result = text;
			return result;
		}

		public bool WriteLog(string method, string message)
		{
			bool result = true;
			bool result2;
			try
			{
				// When disabled, nothing is written and the method still returns true; only an
				// exception gives false.
				bool flag = this.enabled;
				if (flag)
				{
					this.methodName = method;
					result2 = this.Write(message);
					return result2;
				}
			}
			catch
			{
				result = false;
			}
			result2 = result;
			return result2;
		}

		public bool Write(string msg)
		{
			bool result = true;
			try
			{
				bool flag = this.enabled;
				if (flag)
				{
					// The fallback applies only after the parameterless constructor, giving
					// DefaultLogPath combined with LogFileName.
					string text = this.GetLogFile() ?? Path.Combine(this.logPath, Logger.LogFileName);
					bool flag2 = !Directory.Exists(this.logPath);
					if (flag2)
					{
						Directory.CreateDirectory(this.logPath);
					}
					string text2 = string.Empty;
					// Fields come in a fixed order (timestamp, area, class, method, message),
					// joined by the same separator; the trailing NewLine plus WriteLine leaves an
					// empty line after each entry.
					text2 = string.Concat(new object[]
					{
						DateTime.Now,
						hECL.BECh.EECs(11912),
						this.area,
						hECL.BECh.EECs(11912),
						this.m_ClassName,
						hECL.BECh.EECs(11912),
						this.methodName,
						hECL.BECh.EECs(11912),
						msg,
						Environment.NewLine
					});
					// The writer is closed right after its one line, so the file is not held open
					// between writes.
					this.writer = File.AppendText(text);
					this.writer.WriteLine(text2);
					this.writer.Close();
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		public bool WriteException(string Info, Exception E)
		{
			bool result;
			try
			{
				// Info and the full exception text, including its stack trace, fill the format
				// string; a failure here also goes to Trace.
				result = this.Write(string.Format(hECL.BECh.EECs(11918), Info, E.ToString()));
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				result = false;
			}
			return result;
		}

		private static string GetStackTrace()
		{
			StringBuilder sb = new StringBuilder();
			StackTrace stackTrace = new StackTrace(true);
			int i = 0;
			while (i < stackTrace.FrameCount)
			{
				StackFrame frame = stackTrace.GetFrame(i);
				// Each frame gives one line, with file and line details where available, and a
				// fixed fragment is removed from it.
				sb.AppendLine(frame.ToString().Replace(hECL.BECh.EECs(11982), ""));
				i++;
			}
			string result = sb.ToString();
			return result;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The writer is released whether this is called from Dispose or from the finalizer.
		/// </summary>
		private void Dispose(bool disposing)
		{
			bool flag = this.writer != null;
			if (flag)
			{
				this.writer.Dispose();
				this.writer = null;
			}
		}

		private string GetLogFile()
		{
			string file = this.logFile;
			return file;
		}

		private void SetLogFile(string value)
		{
			this.logFile = value;
			this.logDirectory = Path.GetDirectoryName(this.logFile);
		}

		private string GetDescription()
		{
			return this.description;
		}

		private void SetDescription(string value)
		{
			this.description = value;
		}

		public bool GetEnabled()
		{
			bool result = this.enabled;
			return result;
		}

		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		public string GetClassName()
		{
			string result = this.m_ClassName;
			return result;
		}

		public void SetClassName(string value)
		{
			this.m_ClassName = value;
		}

		public string GetMethodName()
		{
			string result = this.methodName;
			return result;
		}

		public void SetMethodName(string value)
		{
			this.methodName = value;
		}

		static Logger()
		{
			// Runs before any instance exists, so the default path and file name are set before
			// the parameterless constructor or Write use them.
			hECL.BECh.uEC7();
			IEJ6.jEJB.PE0K();
			Logger.DefaultLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), IOR.FOu.AAk);
			Logger.LogFileName = hECL.BECh.EECs(11990);
		}
	}
}
