using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IdentityProtector
{
    /// <summary>
    /// Removes the saved browser logins that the identity screen cleans, in the browser profiles the
    /// identity scan (PrivacyScans.SavedLogins) reads: a login is its site (the row's Location) and user name. The
    /// screen closes the browser first; a profile file that cannot be written is passed over.
    /// </summary>
    public class IdentityCleaner
    {
        private static string LocalFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        private static string RoamingFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        // The files of that name below root; none when root cannot be read.
        private static string[] FindFiles(string root, string name)
        {
            try
            {
                return Directory.Exists(root) ? Directory.GetFiles(root, name, SearchOption.AllDirectories) : new string[0];
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>Chrome keeps the logins saved to the Google account in "Login Data For Account".</summary>
        public void DeleteIdentityCleanChrome(string location, string username, bool bIsLoginDataForAccount)
        {
            DeleteChromiumLogins(Path.Combine(LocalFolder(), @"Google\Chrome\User Data"), bIsLoginDataForAccount ? "Login Data For Account" : "Login Data", location, username);
        }

        public void DeleteIdentityCleanOpera(string location, string username)
        {
            DeleteChromiumLogins(Path.Combine(RoamingFolder(), "Opera Software"), "Login Data", location, username);
        }

        private static void DeleteChromiumLogins(string root, string fileName, string site, string userName)
        {
            foreach (string loginData in FindFiles(root, fileName))
            {
                try
                {
                    using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + loginData))
                    {
                        connection.Open();
                        using (SQLiteCommand command = new SQLiteCommand("DELETE FROM logins WHERE origin_url = @site AND username_value = @user", connection))
                        {
                            command.Parameters.AddWithValue("@site", site);
                            command.Parameters.AddWithValue("@user", userName);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception)
                {
                    // A database that cannot be written (another schema, still locked) is passed over.
                }
            }
        }

        /// <summary>
        /// Firefox keeps each user name encrypted, so the login is found by its site and encrypted
        /// user name; the plain user name is not in the file.
        /// </summary>
        public void DeleteIdentityCleanFirefox(string location, string username, string Username_Encrypt)
        {
            foreach (string loginsFile in FindFiles(Path.Combine(RoamingFolder(), @"Mozilla\Firefox\Profiles"), "logins.json"))
            {
                try
                {
                    JObject profile = JObject.Parse(File.ReadAllText(loginsFile));
                    JArray logins = profile["logins"] as JArray;
                    if (logins == null)
                    {
                        continue;
                    }
                    List<JToken> found = logins.Where(login => (string)login["hostname"] == location && (string)login["encryptedUsername"] == Username_Encrypt).ToList();
                    if (found.Count == 0)
                    {
                        continue;
                    }
                    foreach (JToken login in found)
                    {
                        login.Remove();
                    }
                    File.WriteAllText(loginsFile, profile.ToString(Formatting.None));
                }
                catch (Exception)
                {
                    // An unreadable profile is passed over.
                }
            }
        }

        /// <summary>
        /// Internet Explorer before Windows 8 keeps its saved logins as values of IntelliForms\Storage2,
        /// each named by the Location the row holds.
        /// </summary>
        public void DeleteRegistryKeyIE(string location)
        {
            using (RegistryKey storage = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\IntelliForms\Storage2", true))
            {
                if (storage != null)
                {
                    storage.DeleteValue(location, false);
                }
            }
        }

        /// <summary>
        /// On Windows 8 and later the same IntelliForms value, in the hive of the user whose SID the
        /// row holds.
        /// </summary>
        public void DeleteRegistryKeyIE(string sid, string username, string location)
        {
            using (RegistryKey storage = Registry.Users.OpenSubKey(sid + @"\Software\Microsoft\Internet Explorer\IntelliForms\Storage2", true))
            {
                if (storage != null)
                {
                    storage.DeleteValue(location, false);
                }
            }
        }

        /// <summary>Microsoft Edge keeps its logins as the other Chromium browsers do (the scan's "Microsoft Edge").</summary>
        public void DeleteRegistryKeyEdge(string location, string username)
        {
            DeleteChromiumLogins(Path.Combine(LocalFolder(), @"Microsoft\Edge\User Data"), "Login Data", location, username);
        }

        /// <summary>
        /// Takes the cleaned rows (by nid) out of the stored scan result, so the screen does not load
        /// them again.
        /// </summary>
        public void UpdateCleanResult(DataTable cleanedRows)
        {
            using (MarksDatabase database = new MarksDatabase())
            {
                if (!database.DBConnectionForMarks() || !database.IsTableExistForMarks("tabSerializedData"))
                {
                    return;
                }
                ExCleanAimService service = new ExCleanAimService();
                DataTable stored = null;
                database.CommandMarkQuery.CommandText = "select SerializedData from tabSerializedData";
                using (SQLiteDataReader reader = database.CommandMarkQuery.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        stored = service.DeserializeDataSetFromMemory(new MemoryStream((byte[])reader["SerializedData"]));
                    }
                }
                if (stored == null || !stored.Columns.Contains("nid"))
                {
                    return;
                }
                HashSet<string> cleaned = new HashSet<string>(cleanedRows.Rows.Cast<DataRow>().Select(row => Convert.ToString(row["nid"])));
                foreach (DataRow row in stored.Rows.Cast<DataRow>().Where(row => cleaned.Contains(Convert.ToString(row["nid"]))).ToList())
                {
                    stored.Rows.Remove(row);
                }
                database.CommandMarkQuery.CommandText = "update tabSerializedData set SerializedData = @data";
                database.CommandMarkQuery.Parameters.AddWithValue("@data", service.SerializeDataSetToMemory(stored).ToArray());
                database.CommandMarkQuery.ExecuteNonQuery();
            }
        }
    }
}
