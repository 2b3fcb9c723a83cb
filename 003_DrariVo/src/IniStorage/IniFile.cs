/*
 * Reads and writes an INI file through the Win32 private-profile functions, using the path in
 * IniPath for every call. Scalar reads go through a StringBuilder, while list reads fill a 2 MB
 * unmanaged buffer that IniParseResult splits on nulls. GetSectionValues and GetSectionKeys build
 * on GetSectionValuesAsList, so its parsing and quote handling apply to them too. Failures in the
 * list readers are passed to bDP.yDo.YDJ and produce an empty result instead of throwing.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using Point = System.Drawing.Point;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime;
using System.Security;
using Microsoft.Win32;


namespace IniStorage
{
    public class IniFile
    {
        /// <summary>
        /// Shared by every call as the file argument; null until set through a constructor or Path.
        /// </summary>
        public string IniPath;
    
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);
    
    
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string filePath);
    
        /// <summary>
        /// Overload that writes into caller-allocated unmanaged memory, so multi-string results
        /// with embedded nulls reach IniParseResult intact.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(
          [MarshalAs(UnmanagedType.LPWStr), In] string section,
          [MarshalAs(UnmanagedType.LPWStr), In] string key,
          [MarshalAs(UnmanagedType.LPWStr), In] string def,
          [In] IntPtr retVal,
          [In] uint size,
          [MarshalAs(UnmanagedType.LPWStr), In] string filePath);
    
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileSectionNames(IntPtr lpReturnedString, uint nSize, [MarshalAs(UnmanagedType.LPWStr), In] string lpFileName);
    
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileSection(
          [MarshalAs(UnmanagedType.LPWStr), In] string lpAppName,
          [In] IntPtr lpReturnedString,
          [In] uint nSize,
          [MarshalAs(UnmanagedType.LPWStr), In] string lpFileName);
    
        /// <summary>
        /// Reads and writes the same IniPath field, so both spellings stay in step.
        /// </summary>
        public string Path
        {
            get
            {
                var path = IniPath;
                return path;
            }
            set
            {
                IniPath = value;
            }
        }
    
    
        public IniFile(string INIPath)
        {
            IniPath = INIPath;
        }
    
    
    
        public IniFile()
        {
        }
    
    
        /// <summary>
        /// The Win32 return value is discarded, so a failed write goes unnoticed; a null Key
        /// deletes the section and a null Value deletes the key.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, IniPath);
        }
    
        public string IniReadValue(string Section, string Key)
        {
            // Capacity 16384 with a size of 16383 passed to the API leaves room for the
            // terminating null.
            StringBuilder stringBuilder = new StringBuilder(16384);
            IniFile.GetPrivateProfileString(Section, Key, "", stringBuilder, 16383, IniPath);
    
            // The default is "", so a missing key and an empty value both come back as ""; Trim
            // also strips surrounding whitespace.
            var value = stringBuilder.ToString().Trim();
            return value;
        }
    
        public string[] IniReadSections(string sectionName)
        {
            int returnSize = 0;
            string[] stringArray = new string[0];
    
            IntPtr memPoint;
    
            try
            {
                // 2097152 bytes is passed as 1048576 chars, because the Unicode API counts in
                // two-byte chars.
                memPoint = Marshal.AllocCoTaskMem(2097152);
                try
                {
                    // 获取Section值
                    returnSize = GetPrivateProfileString(sectionName, null, null, memPoint, Convert.ToUInt32(2097152 / sizeof(char)), IniPath);
    
                    // 转成string类型返回
                    stringArray = IniParseResult(memPoint, returnSize);
                }
                finally
                {
                    // Runs in finally so the buffer is freed whether or not parsing throws.
                    Marshal.FreeCoTaskMem(memPoint);
                }
            }
            catch (Exception er)
            {
                // The section name is appended without a separator before the "|" and the message.
                bDP.yDo.YDJ("IniReadSections" + sectionName + "|" + er.Message);
            }
    
            var sections = stringArray;
            return sections;
        }
    
        /// <summary>
        /// 将Ini文件中的某个Section读取到 List<KeyValuePair<TKey, TElement>>中
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <returns>List<KeyValuePair<TKey, TElement>></returns>
        public List<KeyValuePair<string, string>> GetSectionValuesAsList(string sectionName)
        {
            List<KeyValuePair<string, string>> listResult = new List<KeyValuePair<string, string>>();
            string[] arrKeyValues = new string[] { };
    
            try
            {
                // Throws into the outer catch, which logs it and returns the still-empty list.
                if (sectionName == null)
                {
                    throw new ArgumentNullException("sectionName");
                }
    
                IntPtr pReturnedString = Marshal.AllocCoTaskMem(2 * 1024 * 1024);   // Allocate a 2MB buffer
                try
                {
                    // The count is in chars, not bytes; the buffer holds "key=value" entries
                    // separated by nulls.
                    int bytesReturned = GetPrivateProfileSection(sectionName, pReturnedString, (2 * 1024 * 1024) / sizeof(char), IniPath);
    
                    arrKeyValues = IniParseResult(pReturnedString, bytesReturned);
                    // Freed here and in the catch below, so the buffer is released on both paths.
                    Marshal.FreeCoTaskMem(pReturnedString);
                }
                catch (Exception exc)
                {
                    Marshal.FreeCoTaskMem(pReturnedString);
                    bDP.yDo.YDJ("GetSectionValuesAsList-" + sectionName + "|" + exc.Message);
                }
    
                listResult = new List<KeyValuePair<string, string>>(arrKeyValues.Length);
    
                for (int i = 0; i < arrKeyValues.Length; i++)
                {
                    string key;
    
                    // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c".
                    int indexOf = arrKeyValues[i].IndexOf('=');
                    if (indexOf != -1)
                    {
                        key = arrKeyValues[i].Substring(0, indexOf);
                        string val = arrKeyValues[i].Substring(indexOf + 1, arrKeyValues[i].Length - indexOf - 1);
    
                        // At most one quote is removed from each end: name="abc" becomes "abc"
                        // with its quotes dropped, while a lone quote becomes "".
                        if (val.StartsWith("\""))
                            val = val.Substring(1);
                        if (val.EndsWith("\""))
                            val = val.Substring(0, val.Length - 1);
    
                        listResult.Add(new KeyValuePair<string, string>(key, val));
                    }
                    else
                    {
                        // A line without '=' keeps the whole text as the key and an empty value.
                        key = arrKeyValues[i].ToString();
                        var val = "";
                        listResult.Add(new KeyValuePair<string, string>(key, val));
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetSectionValuesAsList=" + sectionName + "|" + ex.Message);
            }
    
            return listResult;
        }
        
        /// <summary>
        /// 将Ini文件中的某个Section读取到Dictionary<String, String>中
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <returns>Dictionary<String, String></returns>
        public Dictionary<String, String> GetSectionValues(string sectionName)
        {
            List<KeyValuePair<string, string>> arrKeyValues = GetSectionValuesAsList(sectionName);
            Dictionary<String, String> dictResult = new Dictionary<String, String>(arrKeyValues.Count);
            foreach (KeyValuePair<string, string> keyValue in arrKeyValues)
            {
                // The first occurrence of a repeated key wins; the default comparer makes the
                // check case-sensitive.
                if (!dictResult.ContainsKey(keyValue.Key))  // 这样在加载Ini文件时如果有重复的Key会忽略掉
                {
                    dictResult.Add(keyValue.Key, keyValue.Value);
                }
            }
    
            return dictResult;
        }
    
        /// <summary>
        /// 将Ini文件中的某个Section的Key值读取到List中
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <returns>List<string></returns>
        public List<string> GetSectionKeys(string sectionName)
        {
            List<string> listResult = new List<string>();
            List<KeyValuePair<string, string>> arrKeyValues = GetSectionValuesAsList(sectionName);
            // The dictionary is used only to skip repeated keys, so the list keeps file order with
            // no duplicates.
            Dictionary<String, String> dictResult = new Dictionary<String, String>(arrKeyValues.Count);
            foreach (KeyValuePair<string, string> keyValue in arrKeyValues)
            {
                if (!dictResult.ContainsKey(keyValue.Key))  // 这样在加载Ini文件时如果有重复的Key会忽略掉
                {
                    dictResult.Add(keyValue.Key, keyValue.Value);
                    listResult.Add(keyValue.Key);
                }
            }
    
            dictResult.Clear();
    
            return listResult;
        }
    
        public string[] GetSectionNames()
        {
            string[] sections = new string[0];
            int bufferSize = 2097152;
            IntPtr buffer = Marshal.AllocCoTaskMem(bufferSize);
            try
            {
                // 获取所有section名
                int length = GetPrivateProfileSectionNames(buffer, (uint)(bufferSize / sizeof(char)), IniPath);
                sections = IniParseResult(buffer, length);
            }
            catch (Exception er)
            {
                bDP.yDo.YDJ("GetSectionNames" + "|" + er.Message);
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
            var sectionNames = sections;
            return sectionNames;
        }
    
        /// <summary>
        /// Turns a null-separated, double-null-terminated buffer into an array. For "a\0b\0\0" the
        /// API reports 4 chars; reading length - 1 = 3 gives "a\0b", which splits into ["a","b"]
        /// without a trailing empty entry.
        /// </summary>
        private static string[] IniParseResult(IntPtr pReturnedString, int length)
        {
            string[] result;
            // A zero count means no entries, so length - 1 is never passed as -1.
            if (length == 0)
            {
                result = new string[0];
            }
            else
            {
                result = Marshal.PtrToStringUni(pReturnedString, length - 1).Split(new char[1]);
            }
    
            var parsed = result;
            return parsed;
        }
    }

}
