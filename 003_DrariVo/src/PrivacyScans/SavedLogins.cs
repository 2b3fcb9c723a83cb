using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Newtonsoft.Json.Linq;

namespace PrivacyScans
{
    public class SavedLogins
    {
        /// <summary>
        /// The identity scan: finds the logins that the browsers keep saved for this user (the
        /// Chromium browsers' "Login Data" databases, Chrome's "Login Data For Account" too, and
        /// Firefox's logins.json). Each login found is reported with the running count as a row of
        /// the identity screen's result (IdentityProtector.ExCleanAimService.NewScanResultTable): nid, site
        /// (Location), user name, encrypted user name, password, browser (the screen's and the
        /// cleaner's names), whether it is Chrome's account file, shown password and SID. The scan
        /// then reports "Completed". Passwords are not read.
        /// </summary>
        public class LoginScanner
        {
            public delegate void ProgressHandler(ScanProgress.ProgressStatus progress);

            public delegate void ItemFoundHandler(int count, object[] item);

            private ProgressHandler progressHandler;
            private ItemFoundHandler itemFoundHandler;
            private int count;

            public void AddProgressHandler(ProgressHandler handler)
            {
                progressHandler += handler;
            }

            public void AddItemFoundHandler(ItemFoundHandler handler)
            {
                itemFoundHandler += handler;
            }

            /// <summary>Runs the scan on the calling thread.</summary>
            public void Scan()
            {
                count = 0;
                string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                ScanChromium("Google Chrome", Path.Combine(local, @"Google\Chrome\User Data"), "Login Data");
                ScanChromium("Google Chrome", Path.Combine(local, @"Google\Chrome\User Data"), "Login Data For Account");
                ScanChromium("Edge", Path.Combine(local, @"Microsoft\Edge\User Data"), "Login Data");
                ScanChromium("Opera", Path.Combine(roaming, @"Opera Software"), "Login Data");
                ScanFirefox(Path.Combine(roaming, @"Mozilla\Firefox\Profiles"));
                progressHandler?.Invoke(new ScanProgress.ProgressStatus("Completed"));
            }

            private void Found(string browser, string site, string userName, string userNameEncrypted, bool loginDataForAccount)
            {
                count++;
                itemFoundHandler?.Invoke(count, new object[] { count, site, userName, userNameEncrypted, string.Empty, browser, loginDataForAccount, string.Empty, string.Empty });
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

            // Every profile folder below root that holds a login database of that name.
            private void ScanChromium(string browser, string root, string fileName)
            {
                foreach (string loginData in FindFiles(root, fileName))
                {
                    // The browser keeps the database open, so a copy is read.
                    string copy = Path.GetTempFileName();
                    try
                    {
                        File.Copy(loginData, copy, true);
                        List<string[]> logins = new List<string[]>();
                        using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + copy + ";Read Only=True"))
                        {
                            connection.Open();
                            using (SQLiteCommand command = new SQLiteCommand("SELECT origin_url, username_value FROM logins", connection))
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    logins.Add(new[] { Convert.ToString(reader[0]), Convert.ToString(reader[1]) });
                                }
                            }
                        }
                        foreach (string[] login in logins)
                        {
                            Found(browser, login[0], login[1], string.Empty, fileName == "Login Data For Account");
                        }
                    }
                    catch (Exception)
                    {
                        // A database that cannot be read (another schema, still locked) is passed over.
                    }
                    finally
                    {
                        File.Delete(copy);
                    }
                }
            }

            // Firefox keeps the user names encrypted with the profile's key, which the scan does not
            // read; each login is reported by its site and encrypted user name, as the cleaner
            // finds it.
            private void ScanFirefox(string profiles)
            {
                foreach (string loginsFile in FindFiles(profiles, "logins.json"))
                {
                    try
                    {
                        JToken logins = JObject.Parse(File.ReadAllText(loginsFile))["logins"];
                        if (logins == null)
                        {
                            continue;
                        }
                        foreach (JToken login in logins)
                        {
                            Found("Firefox", (string)login["hostname"], string.Empty, (string)login["encryptedUsername"], false);
                        }
                    }
                    catch (Exception)
                    {
                        // An unreadable profile is passed over.
                    }
                }
            }
        }
    }
}
