/*
 * Reads installed programs from the machine-wide Uninstall registry keys and turns them into XML
 * text. GetInstalledProducts creates an empty list and has GetInstalledAppsFromReg32 fill it from
 * one or two registry views, keeping one InstalledAppItem per cleaned display name.
 * GenerateAddRemoveLogXML then writes a list like that into an ARlog string made of ID records.
 * Each method catches its own errors, passes the message to bDP.yDo.YDJ and returns what it had
 * built up to that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using AddRemoveItems;

using System.Xml;

namespace AddRemove
{
    public class InstalledAppDetails
    {

        /// <summary>
        /// Retrieve all the installed applications from the HKEY_LOCAL_MACHINE registry and return list of installedApp item
        /// </summary>
        /// <returns>List of installedAppitems</returns>
        public List<InstalledAppItem> GetInstalledProducts()
        {
            // Stays null only if building the list throws. Otherwise the caller gets the list even
            // when the scan fails partway, because GetInstalledAppsFromReg32 catches its own
            // exceptions and keeps the entries it already added.
            List<InstalledAppItem> foundSoftwareItems = null;
            try
            {
                foundSoftwareItems = new List<InstalledAppItem>();


                ///Method 1: Call from registry HLM uninstall hives, 32 and 64 bit
                GetInstalledAppsFromReg32(foundSoftwareItems);

               

            }
            catch (Exception E)
            {
               bDP.yDo.YDJ(string.Format("{0}|GetInstalledProducts()|error:{1}", this, E.Message));
            }

            return foundSoftwareItems;
        }

      



        /// <summary>
        /// Retrieve applications installed from the HKEY_LOCAL_MACHINE registry and adds them to foundSoftwareItems
        /// </summary>
        internal void GetInstalledAppsFromReg32(List<AddRemoveItems.InstalledAppItem> foundSoftwareItems)
        {
            try
            {
                // The match is greedy and must start with a space, so it removes everything from
                // the first " (" to the last ")". For example, "Tool (x86) v2 (en)" becomes
                // "Tool", while "Tool(x86)" is left as it is.
                Regex rgx = new Regex(@" (\(.*\))"); /// used to cleanup the application removing the (xyz) text
                ///      Software\Microsoft\Windows\CurrentVersion\Uninstall and contains 32-bit entries which are deemed to be a standard way of 32-bit applications writing installed application information
                ///      
                List<Microsoft.Win32.RegistryKey> UninstallTestPoints = new List<Microsoft.Win32.RegistryKey>();
                string registeryKeyPathUninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                // On a 64-bit platform, the 64-bit view is opened explicitly first, and then the
                // default view of the current process. The two views differ when the process runs
                // as 32-bit. Because the 64-bit view is scanned first, its entries win when names
                // repeat.
                if (EngineInterop.SystemCalls.GetPlatform() == pee.pex.Platform.X64)
                {
                    UninstallTestPoints.Add(DrariVo.Helpers.RegistryHelper.OpenSubKey(Microsoft.Win32.Registry.LocalMachine, registeryKeyPathUninstall, false, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY));
                    UninstallTestPoints.Add(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registeryKeyPathUninstall));
                }
                else
                {
                    UninstallTestPoints.Add(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registeryKeyPathUninstall));
                }

             
                // Each key is disposed after its scan. If the Uninstall path is missing,
                // OpenSubKey returns null and GetSubKeyNames throws. That exception goes to the
                // outer handler, and no later views in the list are scanned.
                UninstallTestPoints.ForEach(delegate(Microsoft.Win32.RegistryKey xReg)
                {
                    using (xReg)
                    {
                        foreach (string registryItem in xReg.GetSubKeyNames())
                        {
                            // A subkey that cannot be opened gives null here, so the first
                            // GetValue throws and the inner catch skips that entry.
                            using (Microsoft.Win32.RegistryKey registryUninstallKey = xReg.OpenSubKey(registryItem))
                            {
                                try
                                {
                                    // Passing string.Empty as the default means a missing value
                                    // gives "" instead of null, so ToString does not throw.
                                    string foundName = registryUninstallKey.GetValue("DisplayName", string.Empty).ToString();
                                    string foundPublisher = registryUninstallKey.GetValue("Publisher", string.Empty).ToString();
                                    string InstalledPath = registryUninstallKey.GetValue("InstallLocation", string.Empty).ToString();

                                    // Subkeys with no DisplayName are left out, such as updates or
                                    // component entries that only hold an uninstall command.
                                    if (!string.IsNullOrEmpty(foundName)) //dont care for null
                                    {
                                        foundName = rgx.Replace(foundName, "");///remove the brackets e.g: OpenOffice.org 3.0 (it) => OpenOffice.org 3.0
                                            // The test runs on the cleaned name, so an entry is
                                            // added only when no earlier item has the same name,
                                            // ignoring case and surrounding spaces. For example,
                                            // "App (en)" and "App (de)" both become "App", and
                                            // only the first one found is kept.
                                            if (foundSoftwareItems.Where(x => x.Name.Trim().ToLower() == foundName.Trim().ToLower()).Count() == 0
                                            && foundSoftwareItems.Find(x => x.Name.ToLower() == foundName.ToLower() && x.GetPublisher().ToLower() == foundPublisher.ToLower()) == null) //only look for new items
                                            {
                                                InstalledAppItem newItem = new InstalledAppItem();
                                                newItem.Name = foundName;
                                                newItem.SetPublisher(foundPublisher);
                                                // The version comes from DisplayVersion and is ""
                                                // when that value is missing.
                                                newItem.Version = registryUninstallKey.GetValue("DisplayVersion", string.Empty).ToString();
                                                newItem.InstalledPath = InstalledPath;
                                                foundSoftwareItems.Add(newItem);
                                            }
                                        
                                    }
                                }
                                catch (Exception)
                                {
                                    //something has happened in the above code - typically this is a return of a NULL value where a conversions to string fails
                                    //do nothing, just move to the next
                                }
                             

                            }
                        }
                    }


                });
            }
            catch (Exception E)
            {
                bDP.yDo.YDJ(string.Format("{0}|GetInstalledAppsFromReg32()|error:{1}", this, E.Message));
            }
        }





        /// <summary>
        /// Generate the AddRemove log that can be read back into the application screen
        /// </summary>
        /// <returns>XML text listing the installed applications</returns>
        public string GenerateAddRemoveLogXML(List<AddRemoveItems.InstalledAppItem> foundSoftwareItems)
        {

            // Stays empty only if the first concatenation fails. After that it always starts with
            // "<ARlog>".
            string sAddRemoveXML = string.Empty;
            try
            {


                XmlDocument xmlAddRemoveXmlDocument = new XmlDocument();
                // The root tag is written as raw text. The XmlDocument below only creates item
                // nodes and never holds the whole log.
                sAddRemoveXML = sAddRemoveXML + @"<ARlog>";
                foreach (AddRemoveItems.InstalledAppItem item in foundSoftwareItems)
                {
                    // Setting InnerText escapes markup. For example, a name "A&B" with version
                    // "1.0" gives "<ID><NA>A&amp;B</NA><VR>1.0</VR><VE>…</VE><IP>…</IP></ID>".
                    XmlNode AddRemoveXMLItem = xmlAddRemoveXmlDocument.CreateNode(XmlNodeType.Element, "ID", null);
                    XmlElement AddRemoveXMLname = xmlAddRemoveXmlDocument.CreateElement("NA");
                    AddRemoveXMLname.InnerText = item.Name;
                    AddRemoveXMLItem.AppendChild(AddRemoveXMLname);

                    XmlElement AddRemoveXMLValue = xmlAddRemoveXmlDocument.CreateElement("VR");
                    AddRemoveXMLValue.InnerText = item.Version;
                    AddRemoveXMLItem.AppendChild(AddRemoveXMLValue);

                    XmlElement AddRemoveXMLInstalledBy = xmlAddRemoveXmlDocument.CreateElement("VE");
                    AddRemoveXMLInstalledBy.InnerText = item.GetPublisher();
                    AddRemoveXMLItem.AppendChild(AddRemoveXMLInstalledBy);

                    XmlElement AddRemoveXMLItemInstalledPath = xmlAddRemoveXmlDocument.CreateElement("IP");
                    AddRemoveXMLItemInstalledPath.InnerText = item.InstalledPath;
                    AddRemoveXMLItem.AppendChild(AddRemoveXMLItemInstalledPath);

                    sAddRemoveXML = sAddRemoveXML + AddRemoveXMLItem.OuterXml;
                }
                sAddRemoveXML = sAddRemoveXML + @"</ARlog>";

            }



            catch (Exception E)
            {
               // If an item throws partway through, the returned text has no closing "</ARlog>".
               // If the list is null, the method returns just "<ARlog>".
               bDP.yDo.YDJ("cInstalledAppDetails|GenerateAddRemoveLogXML()|error:" + E.Message);
            }
            // This only drops the method's own reference; the caller's list is not changed.
            foundSoftwareItems = null;
            return sAddRemoveXML;
        }



    }
}
