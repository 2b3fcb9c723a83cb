using System;
using System.Text;
using System.IO;
using System.Windows;
using System.Runtime.InteropServices;

namespace IniEncoding
{
    /// <summary>
    /// Reads through the ANSI byte-buffer form of the API and decodes the bytes with _encoding,
    /// falling back to Encoding.Default.
    /// </summary>
    public class EncodedIniFile
    {
        #region " API Declares "
    
        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI. retVal receives raw bytes, and the
        /// return value counts them without the ending '\0'.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(
          string section,
          string key,
          string def,
          byte[] retVal,
          int size,
          string filePath);
    
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
    
        #endregion

        #region " Class Members "
    
        private string _path = string.Empty;
    
        private Encoding _encoding = null;

        #endregion

        #region " Properties "
    
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                // _encoding only changes when the file exists. For a new file the previous
                // encoding, or the Encoding.Default fallback, stays in use.
                if (File.Exists(_path))
                {
                    StreamReader objStreamReader = new StreamReader(_path, Encoding.Default, true);
                    objStreamReader.Peek();
                    // The ANSI API hands a UTF-16 file back as ANSI bytes, so only a UTF-8 mark
                    // moves the encoding away from the ANSI code page.
                    _encoding = objStreamReader.CurrentEncoding is UTF8Encoding ? objStreamReader.CurrentEncoding : Encoding.Default;
                    objStreamReader.Close();
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
            }
        }
    
        #endregion

        #region " Public Methods "
    
        /// <summary>Retrieves the section names in the INI file.</summary>
        /// <returns>Returns the section names in the INI file.</returns>
        public string GetSectionNames()
        {
            // A null section and key make the API return all section names. The result is one
            // string with the names separated by '\0', e.g. "a\0b". Errors leave it empty.
            string result = string.Empty;
            try
            {
                ReadValue(null, null, ref result);
            }
            catch
            {
            }
    
            var sectionNames = result;
            return sectionNames;
        }
    
        /// <summary>Gets the value for the specified section/key.</summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key name.</param>
        /// <param name="value">Key value.</param>
        /// <returns>Returns true if successful</returns>
        public bool GetValue(string section, string key, out string value)
        {
            bool fKeyExists = false;
            value = string.Empty;
            try
            {
                fKeyExists = ReadValue(section, key, ref value);
            }
            catch
            {
            }
            return fKeyExists;
        }
    
        /// <summary>Gets the value for the specified section/key.</summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key name.</param>
        /// <param name="value">Key value.</param>
        /// <returns>Returns true if successful</returns>
        public bool ReadValue(string section, string key, ref string value)
        {
    
            // Values longer than 32767 bytes come back cut off.
            byte[] buffer = new byte[32767];
            bool fKeyExists = false;
            int bufLen = -1;

            try
            {
                // If no encoding has been explicitly set;
                // override with system default encoding.
                if (_encoding == null)
                {
                    // The fallback sticks: later reads keep using it until Path is set to an
                    // existing file.
                    _encoding = Encoding.Default;
                }
    
                // First test if the key exists in the specified section
                // if section is null then just test the file itself
                if (key != null)
                {
                    // With a null key this lists the section's key names. The match below ignores
                    // case, so "Key" finds "key".
                    bufLen = GetPrivateProfileString(section, null, string.Empty, buffer, 32767, _path);
                    if (bufLen > 0)
                    {
                        string str = _encoding.GetString(buffer, 0, bufLen).TrimEnd(new char[1]);
                        string[] strArray = str.Split(new char[1]);
                        foreach (string s in strArray)
                        {
                            if (s.ToLower() == key.ToLower())
                            {
                                fKeyExists = true;
                            }
                        }
                    }
                }
                else
                {
                    // If key name param is null then just handle section names
                    fKeyExists = true;
                }
    
                // If key exists, only then try to get the key value
                if (fKeyExists)
                {
                    // value is replaced only when bufLen > 0. An empty value leaves the caller's
                    // ref value unchanged while the method still returns true.
                    bufLen = GetPrivateProfileString(section, key, string.Empty, buffer, 32767, _path);
                    if (bufLen > 0)
                    {
                        value = _encoding.GetString(buffer, 0, bufLen).TrimEnd(new char[1]);
                    }
                }
            }
            catch
            {
            }
            return fKeyExists;
        }
    
        /// <summary>
        /// Writes the value to the specified section/key
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key name.</param>
        /// <param name="value">Key value.</param>
        public bool WriteValue(string section, string key, string value)
        {
            bool result = false;
            try
            {
                // Exceptions are swallowed, so false means either the API failed or the call
                // threw.
                result = WritePrivateProfileString(section, key, value, _path);
            }
            catch (Exception exc)
            {
                exc.GetType();
            }
            return result;
        }

        #endregion
    }
}
