/*
 * Reads installed-program entries from the LocalMachine Uninstall registry key and turns them into
 * an XML string. GetUninstallEntries creates a list and has LoadUninstallEntries fill it from one
 * or two registry views, deduplicating by cleaned display name; BuildUninstallXml then writes a
 * list as row elements inside a Root wrapper. Errors go to u1n.l12.b1X as messages instead of
 * being thrown, so callers get whatever was collected or built before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Windows.Interop;
using System.Windows;
using Microsoft.Win32;

namespace s2G
{
    public class UninstallRegistryReader
    {
        /// <summary>
        /// The list is created before loading starts and errors are reported, not thrown, so a
        /// failure yields a partial or empty list.
        /// </summary>
        public List<k28.UninstallEntry> GetUninstallEntries()
        {
            List<k28.UninstallEntry> unstallEntries = null;
            try
            {
                unstallEntries = new List<k28.UninstallEntry>();
                LoadUninstallEntries(unstallEntries);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format("{0} . {1}", this.ToString(), ex.Message));
            }
            return unstallEntries;
        }

        /// <summary>
        /// Appends to the caller's list, so names already in it count as duplicates and are not
        /// added again.
        /// </summary>
        internal void LoadUninstallEntries(List<k28.UninstallEntry> unsEntries)
        {
            try
            {

                // Strips hyphens, braces and forward slashes, e.g. "Tool {x64} - Pro/2" becomes
                // "Tool x64  Pro2".
                var reEx = new Regex(@"[-{}/]");

                List<RegistryKey> unRegList = new List<RegistryKey>();
                string uninstRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
                // On X64 the key opened by gQE0.PQEg.EQdy with KEY_WOW64_64KEY is read first, then
                // the default OpenSubKey view; because the first entry with a name wins, the first
                // key's values take precedence.
                bool x64 = LQxe.yQx7.xQzd() == qmW.GmM.Platform.X64;
                if (x64)
                {
                    unRegList.Add(gQE0.PQEg.EQdy(Registry.LocalMachine, uninstRegistryKey, false, gQE0.PQEg.RegWow64Options.KEY_WOW64_64KEY));
                    unRegList.Add(Registry.LocalMachine.OpenSubKey(uninstRegistryKey));
                }
                else
                {
                    unRegList.Add(Registry.LocalMachine.OpenSubKey(uninstRegistryKey));
                }

                unRegList.ForEach((xReg) =>
                {
                    using (xReg)
                    {
                        var subKeyNames = xReg.GetSubKeyNames();
                        foreach (string subKeyName in subKeyNames)
                        {
                            using (var subKey = xReg.OpenSubKey(subKeyName))
                            {
                                // Errors on one subkey are swallowed so a single unreadable entry
                                // does not stop the scan.
                                try
                                {
                                    string item = subKey.GetValue("DisplayName", string.Empty).ToString();
                                    string version = subKey.GetValue("DisplayVersion", string.Empty).ToString();
                                    string iP = subKey.GetValue("InstallLocation", string.Empty).ToString();

                                    // A missing DisplayName falls back to string.Empty rather than
                                    // null, and empty names are skipped.
                                    if (!string.IsNullOrEmpty(item))
                                    {
                                        item = reEx.Replace(item, "");
                                        // A name is added only if no existing entry matches it
                                        // ignoring case and surrounding whitespace, so of "App"
                                        // and " app " only the first is kept.
                                        if (unsEntries.Where(x => x.Name.Trim().ToLower() == item.Trim().ToLower()).Count() == 0)
                                        {
                                            if (unsEntries.Find(x => x.Name.ToLower() == item.ToLower() && x.ProductCode.ToLower() == version.ToLower()) == null)
                                            {
                                                // Both ProductCode and Version receive the
                                                // DisplayVersion text.
                                                unsEntries.Add(
                                                    new k28.UninstallEntry()
                                                    {
                                                        Name = item,
                                                        ProductCode = version,
                                                        Version = subKey.GetValue("DisplayVersion", string.Empty).ToString(),
                                                        InstalledPath = iP
                                                    }
                                                );
                                            }

                                        }

                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format("{0} . {1}", this.ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Concatenates each row's OuterXml into a string; the XmlDocument only creates nodes and
        /// never holds them. An empty list gives "&lt;Root&gt;&lt;/Root&gt;", and on error the text
        /// built so far is returned.
        /// </summary>
        public string BuildUninstallXml(List<k28.UninstallEntry> unsEntries)
        {
            string unstalls = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                unstalls += @"<Root>";
                foreach (var item in unsEntries)
                {
                    XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, "row", null);

                    XmlElement nameEl = xmlDoc.CreateElement("Name");
                    // InnerText escapes markup characters, so a name "A&B" is written as A&amp;B.
                    nameEl.InnerText = item.Name;
                    rootNode.AppendChild(nameEl);

                    XmlElement versionEl = xmlDoc.CreateElement("Version");
                    versionEl.InnerText = item.Version;
                    rootNode.AppendChild(versionEl);

                    // ProductCode goes under the element name PCODE, giving rows like
                    // <row><Name>App</Name><Version>1.0</Version><PCODE>1.0</PCODE><InstalledPath>C:\App</InstalledPath></row>.
                    XmlElement installedPathEl = xmlDoc.CreateElement("PCODE");
                    installedPathEl.InnerText = item.ProductCode;
                    rootNode.AppendChild(installedPathEl);


                    XmlElement pCodeEl = xmlDoc.CreateElement("InstalledPath");
                    pCodeEl.InnerText = item.InstalledPath;
                    rootNode.AppendChild(pCodeEl);

                    unstalls += rootNode.OuterXml;

                }
                unstalls += @"</Root>";
            }
            catch (Exception ex)
            {
                u1n.l12.b1X("XML: Could not Created - " + ex.Message);
            }
            unsEntries = null;
            return unstalls;
        }
    }
}
