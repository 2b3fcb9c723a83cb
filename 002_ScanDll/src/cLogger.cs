using System;
using System.IO;

namespace ScanDll
{
	/// <summary>
	/// Summary description for cLogger.
	/// </summary>
	public class cLogger : IDisposable
	{		
		private string				m_LogPath;
		private bool				m_Logging;
		private string				m_Area;
		private string				m_ClassName;
		private string				m_FunctionName;
		private StreamWriter		oStreamWriter;
		
		/// <summary>
		/// Sets the Log File Path.
		/// </summary>
		public string LogPath
		{
			get
			{
				return m_LogPath;
			}
			set
			{
				m_LogPath = value;
				// A trailing backslash is added so the value always ends in a separator. The value
				// is stored before the check, so an empty string throws here and a null throws on
				// the same line.
				if (m_LogPath[m_LogPath.Length-1].ToString() != "\\")
					m_LogPath += "\\";
			}
		}

		/// <summary>
		/// Sets whether to log or not.
		/// </summary>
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

		/// <summary>
		/// Sets the Name of the Area to Log about.
		/// </summary>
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
		
		/// <summary>
		/// Sets the Name of the Class doing the logging.
		/// </summary>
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
		
		/// <summary>
		/// Sets the Name of the Function doing the logging.
		/// </summary>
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
		
		/// <summary>
		/// Constructor.  Initializes all values.
		/// </summary>
		public cLogger()
		{
			// Logging starts enabled. A failure reading the global path is swallowed so
			// construction never throws. The field is set directly, so no trailing backslash is
			// added.
			try
			{
				m_Logging = true;
				m_LogPath = cGlobal.LogPath;
			} 
			catch 
			{
			}
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~cLogger()
			{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}
		
		/// <summary>
		/// Write Line to the log file.
		/// </summary>
		/// <param name="sFunctionName"></param>
		/// <param name="sMessage"></param>
		/// <returns></returns>
		public bool WriteLog(string sFunctionName, string sMessage)
		{
			bool bRetVal = true;
			try 
			{
				if (m_Logging)
				{
					// The function name stays on the instance and is reused by later one-argument
					// WriteLog calls.
					m_FunctionName = sFunctionName;
						return WriteLog(sMessage);
				}
				else
					return bRetVal;
			}
			catch
			{
				bRetVal = false;
			}
			return bRetVal;
		}
		
		/// <summary>
		/// Write Line to the log file.
		/// </summary>
		/// <param name="sMessage"></param>
		/// <returns></returns>
		public bool WriteLog(string sMessage)
		{
			bool bRetVal = true;
			try 
			{
				if (m_Logging)
				{
					string sLocation = Path.Combine(m_LogPath, cGlobal.LogFileName);
					// The folder is created on demand before every write.
					if (!Directory.Exists(m_LogPath))
					{
						Directory.CreateDirectory(m_LogPath);
					}
					string sLogFormat;
					// Each entry is "time|area|class|function|message" with a newline. WriteLine
					// adds another newline, so each entry is followed by a blank line.
					sLogFormat = "" + DateTime.Now + "" + "|" + m_Area + "|" + m_ClassName + "|" + m_FunctionName + "|" + sMessage + Environment.NewLine;
					//write the to log file.
					oStreamWriter = File.AppendText(sLocation);
					// The file is opened and closed for each entry, so it is not held between
					// calls. The field keeps the writer so Dispose can release it if a write fails
					// before Close.
					oStreamWriter.WriteLine(sLogFormat);
					oStreamWriter.Close();
				}
			}
			catch
			{
				// Any failure is reported as false; this method never throws.
				bRetVal = false;
			}
			return bRetVal;
		}
		
		/// <summary>
		/// Implement IDisposable.
		/// Do not make this method virtual.
		/// A derived class should not be able to override this method.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose(bool disposing) executes in two distinct scenarios.
		/// If disposing equals true, the method has been called directly
		/// or indirectly by a user's code. Managed and unmanaged resources
		/// can be disposed.
		/// If disposing equals false, the method has been called by the
		/// runtime from inside the finalizer and you should not reference
		/// other objects. Only unmanaged resources can be disposed.
		/// </summary>
		/// <param name="bDisposing"></param>
		private void Dispose(bool bDisposing)
		{
			// Both the explicit and finalizer paths release a leftover writer. Setting it to null
			// makes repeated calls harmless.
			if (oStreamWriter != null)
				{
					// Dispose managed resources.
					oStreamWriter.Dispose();
					oStreamWriter = null;
				}
			}
		}
	}
