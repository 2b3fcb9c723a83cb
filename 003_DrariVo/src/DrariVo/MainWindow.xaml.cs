using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using WpfAnimatedGif;

namespace DrariVo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The flags are checked in a fixed order, and only the first one found set is cleared.
        /// </summary>
        private void obgUpdator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (objLoading != null)
                {
                    objLoading.Close();
                }

                ShowStatusWindow(this);

                if (AppGlobal1.ASPScanStarting.IsAPCWebSearchClicked)
                {
                    AppGlobal1.ASPScanStarting.IsAPCWebSearchClicked = false;
                }
                else if (AppGlobal1.ASPScanStarting.IsAPCXpressCleanerClicked)
                {
                    AppGlobal1.ASPScanStarting.IsAPCXpressCleanerClicked = false;
                }
                else if (AppGlobal1.ASPScanStarting.IsAPCAssistantClicked)
                {
                    AppGlobal1.ASPScanStarting.IsAPCAssistantClicked = false;
                }
                else if (AppGlobal1.ASPScanStarting.IsGameBoosterClicked)
                {
                    AppGlobal1.ASPScanStarting.IsGameBoosterClicked = false;
                }
            }
            catch (Exception ex)
            {
                objLog.writeLog("obgUpdator_RunWorkerCompleted", ex.Message);
            }
        }

        public void ExportDataTabletoTxt()
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            try
            {
                // The dialog adds the .html extension from the filter when the user types a name
                // without one.
                saveFileDialog.FileName = "APCLog";
                saveFileDialog.Filter = "HTML files |*.html";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DataTable dataTableJunk = new DataTable();
                    DataTable dataTablePrivacy = new DataTable();
                    DataTable dataTableMalware = new DataTable();
                    DataTable dataTableBrowser = new DataTable();
                    DataTable dataTableIp = new DataTable();

                    dataTableJunk = ExportArrayListToDataTable_SC(_selectedCleaners);
                    dataTablePrivacy = ExportArrayListToDataTable_SC(_temporaryCleaners);
                    dataTableMalware = ExportArrayListToDataTable_mal(_missingWindowsupdateScanArray);
                    dataTableBrowser = ExportDictionaryItemToDataTable_ASP(objWindowsupdate.dicWindowsupdateScanobj);

                    // This must run before ExportArrayListToDataTable_RB, which reads objdotnet
                    // without checking it.
                    if(objdotnet == null)
                    {
                        objdotnet = new dotNETcodes(this);
                    }
                    dataTableIp = ExportArrayListToDataTable_RB();

                    string str = ExportCompleteDatatableToHtml(dataTableJunk, dataTablePrivacy, dataTableMalware, dataTableBrowser, dataTableIp);

                    // ExportCompleteDatatableToHtml returns an empty string when it fails, and in
                    // that case no file is written.
                    if (!string.IsNullOrEmpty(str))
                    {
                        File.WriteAllText(saveFileDialog.FileName, str);
                    }

                    ShowMessage(this, LanguageResource.LoadString("STR_MSG_LOG_EXPORTED_AT") + " " + saveFileDialog.FileName + " " + LanguageResource.LoadString("STR_MSG_SUCESSFULLY"), false);

                    dataTableMalware = null;
                    dataTableJunk = null;
                    dataTablePrivacy = null;
                    dataTableBrowser = null;
                    dataTableIp = null;
                    str = null;
                }
            }
            catch (System.Exception e)
            {
                objLog.CreateCustomLog(
                    "Exception | ExportArrayListToHTML() | DAPForm.cs",
                    e
                    );
            }
        }

        public void ExportToLog()
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            try
            {
                string shortDate = DateTime.Now.ToShortDateString();
                saveFileDialog.FileName = "APCLog";
                saveFileDialog.Filter = "HTML files |*.html";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    myObj4Class objLog1 = new myObj4Class();
                    String filepath = saveFileDialog.FileName;
                    String dirPath = Path.GetDirectoryName(filepath);
                    // The XML log is written next to the chosen file, using the same base name and
                    // the extension .xml. For example, Desktop\APCLog.html gives
                    // Desktop\APCLog.xml, and EncryptLog then turns that into Desktop\APCLog.html.
                    String fileName = Path.GetFileNameWithoutExtension(filepath) + ".xml";
                    objLog1.SetMyLogDir(dirPath);
                    objLog1.SetMyLogFilename(fileName);

                    bool bRes1 = false;
                    bool bRes2 = false;

                    DataSet dataSet = new DataSet();

                    // The log file is closed further down only if this open succeeded.
                    if (!bRes1) bRes1 = objLog1.OpenMyLogFile();

                    DataTable dataTableJunk = new DataTable();
                    dataTableJunk = ExportArrayListToDataTable_SC(_selectedCleaners);
                    // An empty scan list adds no table. If both lists are empty, nothing is
                    // written to the log.
                    if (dataTableJunk.Rows.Count > 0)
                    {
                        dataTableJunk.TableName = "Junk_andPrivacyScan_section";
                        dataSet.Tables.Add(dataTableJunk);
                    }

                    DataTable dataTableTmp = new DataTable();
                    dataTableTmp = ExportArrayListToDataTable_mal(_missingWindowsupdateScanArray);
                    if (dataTableTmp.Rows.Count > 0)
                    {
                        dataTableTmp.TableName = "Malware_Scan_section";
                        dataSet.Tables.Add(dataTableTmp);
                    }

                    if (dataSet != null)
                    {
                        if (dataSet.Tables.Count > 0)
                        {
                            // The suffix is "_" followed by the short date in the current
                            // culture's format, so its text varies with regional settings.
                            string strPath = objLog1.WriteMyLogFile1("_" + shortDate, dataSet);
                        }
                    }
                    dataSet.Dispose();

                    if (bRes1)
                    {
                        if (!bRes2) bRes2 = objLog1.CloseMyLogFile();
                    }

                    // The success message depends only on the transform. If no XML source file
                    // exists, no message is shown.
                    if (EncryptLog(filepath, fileName))
                    {
                        ShowMessage(this, LanguageResource.LoadString("STR_MSG_LOG_EXPORTED_AT") + " " + filepath + " " + LanguageResource.LoadString("STR_MSG_SUCESSFULLY"), false);
                    }
                }
            }
            catch (System.Exception e)
            {
                objLog.CreateCustomLog(
                    "Exception | ExportToLog() | MainWindow.xaml.cs",
                    e
                    );
            }
        }

        private void AppURLLink_WebsiteLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StopAnimation();
                // Process.Start with a URL opens it through the shell, which uses the default
                // browser.
                System.Diagnostics.Process.Start(objMainWindow.GetNavigateUrl(NavigateURLConstant.du_drarivo_preload, null, false, false));
            }
            catch (System.Exception objex)
            {
                objLog.writeLog("AppURLLink_WebsiteLink_Click()", objex.Message);
            }
        }

        /// <summary>
        /// Applies LogStyleSheet.xslt, found in the application's startup folder, to the XML log.
        /// The output is an .html file with the same base name in the same folder. It returns true
        /// only when the transform completes, and false when the source file is missing or any step
        /// throws.
        /// </summary>
        private bool EncryptLog(string fPath, string f1Name)
        {
            bool result = false;
            try
            {
                    string source = Path.Combine(Path.GetDirectoryName(fPath), f1Name);
                    string xslPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "LogStyleSheet.xslt");

                    String dest = Path.Combine(Path.GetDirectoryName(fPath), Path.GetFileNameWithoutExtension(f1Name) + ".html");
                    if (File.Exists(source))
                    {
                        XslTransform myXslTransform = new XslTransform();

                        myXslTransform.Load(xslPath); // transform file  
                        XPathDocument myXPathDocument = new XPathDocument(source);

                        // With a null encoding, XmlTextWriter writes UTF-8. The writer is closed
                        // only on success. If Transform throws, the writer is left for the catch
                        // block's caller to outlive.
                        XmlTextWriter myXmlTextWriter = new XmlTextWriter(dest, null);
                        // XmlUrlResolver lets the stylesheet resolve external references such as
                        // includes or document() calls relative to their base URI.
                        myXslTransform.Transform(myXPathDocument, null, myXmlTextWriter, new XmlUrlResolver());
                        myXmlTextWriter.Close();
                        myXmlTextWriter = null;
                        myXPathDocument = null;
                        myXslTransform = null;

                        result = true;
                    }
            }
            catch (System.Exception objex)
            {
                objLog.writeLog("EncryptLog()", objex.Message);
            }
            return result;
        }

        /// <summary>
        /// Numbers rows from 1 in the "#" column. The other column headers come from language
        /// resources, so their names change with the UI language. A null list throws inside the
        /// try, so the caller gets the headers with no rows.
        /// </summary>
        public DataTable ExportArrayListToDataTable_SC(ObservableCollection<SystemCleaner> oscListScanAreaDetails)
        {
            DataTable table = new DataTable();
            try
            {

                table.Columns.Add("#");
                table.Columns.Add(LanguageResource.LoadString("IDS_SCAN_AREA"));
                table.Columns.Add(LanguageResource.LoadString("IDS_SCAN_AREA_ITEMS_HEADER"));
                table.Columns.Add(LanguageResource.LoadString("IDS_STARTUP_LOCATION_PATH"));

                int data = 0;

                foreach (SystemCleaner systemCleaner in oscListScanAreaDetails)
                {
                    data++;
                    var row = table.NewRow();
                    row[0] = data;
                    row[1] = Convert.ToString(systemCleaner.ItemScanArea);
                    row[2] = Convert.ToString(systemCleaner.ScanArea);
                    row[3] = Convert.ToString(systemCleaner.Filepath);

                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportArrayListToDataTable_SC() | ", objEx);
                return table;
            }
        }

        public DataTable ExportArrayListToDataTable_mal(ArrayList alListofMalwareInfo)
        {
            DataTable table = new DataTable();
            try
            {
                table.Columns.Add("#");
                table.Columns.Add(LanguageResource.LoadString("IDS_STR_ASP_ITEMDETAILS"));
                table.Columns.Add(LanguageResource.LoadString("IDS_SCAN_AREA"));
                table.Columns.Add(LanguageResource.LoadString("IDS_LOC"));

                int data = 0;

                // Each ArrayList element is cast to WesMalwareInfo. An element of any other type
                // throws InvalidCastException. The exception is logged and the rows already added
                // are kept.
                foreach (WesMalwareInfo objmalware in alListofMalwareInfo)
                {
                    data += 1;
                    var row = table.NewRow();
                    row[0] = data;
                    row[1] = Convert.ToString(objmalware.GetItemDetails());
                    row[2] = Convert.ToString(objmalware.ScanArea);
                    row[3] = Convert.ToString(objmalware.DetectedItem);
                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportArrayListToDataTable_ASP() | ", objEx);
                return table;
            }
        }

        /// <summary>
        /// Only outdated drivers are expected here. The status column is always the localized
        /// "outdated" text, whatever the DriverDetails holds.
        /// </summary>
        public DataTable ExportDictionaryItemToDataTable_ASP(Dictionary<int, DriverDetails> WindowsupdateDictScanListinformationobj)
        {
            DataTable table = new DataTable();
            try
            {
                table.Columns.Add("#");
                table.Columns.Add(LanguageResource.LoadString("IDS_STR_ASP_ITEMDETAILS"));
                table.Columns.Add(LanguageResource.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS"));
                table.Columns.Add(LanguageResource.LoadString("IDS_VERSION"));
                table.Columns.Add(LanguageResource.LoadString("IDS_CATEGORY"));

                int data = 0;

                // Rows follow the dictionary's enumeration order, not key order. TryGetValue on a
                // key taken from Keys always finds its value.
                foreach (int ID in WindowsupdateDictScanListinformationobj.Keys)
                {
                    DriverDetails objdriverDetails = null;

                    WindowsupdateDictScanListinformationobj.TryGetValue(ID, out objdriverDetails);
                    data += 1;

                    var row = table.NewRow();
                    row[0] = data;
                    row[1] = Convert.ToString(objdriverDetails.driverName);
                    row[2] = Convert.ToString(LanguageResource.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_OUTDATED"));
                    row[3] = Convert.ToString(objdriverDetails.Version);
                    row[4] = Convert.ToString(objdriverDetails.category);
                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportArrayListToDataTable_ASP() | ", objEx);
                return table;
            }
        }

        /// <summary>
        /// Builds the stored browser logins section. On any failure it returns the table with
        /// whatever rows were added so far, never null.
        /// </summary>
        private DataTable ExportArrayListToDataTable_RB()
        {
            DataTable table = new DataTable();
            try
            {
                table.Columns.Add("#");
                table.Columns.Add(LanguageResource.LoadString("IDS_IDENTITY_PROTECTOR_COL_BROWSER"));
                table.Columns.Add(LanguageResource.LoadString("IDS_LOC"));
                table.Columns.Add(LanguageResource.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME"));
                table.Columns.Add(LanguageResource.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS"));

                 // objdotnet must already exist. ExportDataTabletoTxt creates it just before
                 // calling this method. If it is null, the call throws, the exception is logged
                 // and only the header row is returned.
                 DataTable data1 = objdotnet.GetFirefoxDataTableJson();

                int data = 0;
                foreach (DataRow row in data1.Rows)
                {
                    data++;
                    var row1 = table.NewRow();
                    row1[0] = data;
                    // This depends on the column order of the table from GetFirefoxDataTableJson:
                    // index 4 is the browser, 1 the location, 2 the user name and 5 the password.
                    // If that table's layout changes, these indexes must change with it.
                    row1[1] = Convert.ToString(row[4]);
                    row1[2] = Convert.ToString(row[1]);
                    row1[3] = Convert.ToString(row[2]);
                    // The password itself never reaches the report. A stored password shows as a
                    // fixed mask of eight asterisks, and an empty one stays empty, so a reader can
                    // see that a password exists without seeing it.
                    row1[4] = string.IsNullOrEmpty(Convert.ToString(row[5])) ? string.Empty : "********";
                    table.Rows.Add(row1);
                }
                return table;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportArrayListToDataTable_RB()", objEx);
                return table;
            }
        }

        /// <summary>
        /// Builds a one-table HTML page. Cell values are HTML-encoded, but column names are written
        /// as they are. When blBlankRow is true, an empty grey row with one cell per column is
        /// added at the end.
        /// </summary>
        public string ExportDatatableToHtml(DataTable tableHtml, bool blBlankRow)
        {
            StringBuilder stringHtmlBuilder = new StringBuilder();
            try
            {
                stringHtmlBuilder.Append("<html >");
                stringHtmlBuilder.Append("<head>");
                stringHtmlBuilder.Append("<h3>");
                stringHtmlBuilder.Append("<center>" + LanguageResource.LoadString("IDS_DU_APP_NAME") + "</center>");
                stringHtmlBuilder.Append("</h3>");
                stringHtmlBuilder.Append("<center> <b>" + LanguageResource.LoadString("IDS_CREATED_WITH") + " " + AppGlobal1.ASPScanStarting.GetProductName() + "</center> </b>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br>");
                // DateTime.Now is formatted with the current culture and appended directly after
                // the label, with nothing in between.
                stringHtmlBuilder.Append("<b>" + LanguageResource.LoadString("IDS_DATE") + DateTime.Now + "</b>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</head>");
                stringHtmlBuilder.Append("<body>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in tableHtml.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in tableHtml.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtml.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                if (blBlankRow)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtml.Columns)
                    {
                        stringHtmlBuilder.Append("<td bgcolor='#E1E1E1'>");
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }
                stringHtmlBuilder.Append("</table>");
                stringHtmlBuilder.Append("</body>");
                stringHtmlBuilder.Append("</html>");
                String str = stringHtmlBuilder.ToString();
                return str;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportDatatableToHtml() | DAPForm.cs", objEx);
                return string.Empty;
            }
            finally
            {
                stringHtmlBuilder = null;
            }
        }

        /// <summary>
        /// Writes the sections in this order: junk, privacy, driver, malware, then browser logins.
        /// Each table's cell values are HTML-encoded. On failure it logs the exception and returns
        /// an empty string.
        /// </summary>
        public string ExportCompleteDatatableToHtml(DataTable tableHtmlJunk, DataTable tableHtmlPrivacy, DataTable tableHtmlMalware, DataTable tableHtmlBrowser, DataTable ipDatatable)
        {
            StringBuilder stringHtmlBuilder = new StringBuilder();
            try
            {
                stringHtmlBuilder.Append("<html >");
                stringHtmlBuilder.Append("<head>");
                stringHtmlBuilder.Append("<h3>");
                stringHtmlBuilder.Append("<center>" + LanguageResource.LoadString("IDS_DU_APP_NAME") + "</center>");
                stringHtmlBuilder.Append("</h3>");
                // IDS_CREATED_WITH is used as a format string here. {0} receives the product name
                // and {1} the company name.
                stringHtmlBuilder.Append("<center> <b>" + string.Format(LanguageResource.LoadString("IDS_CREATED_WITH"), AppGlobal1.ASPScanStarting.GetProductName(), _selectedCulture.GetCompanyName()) + " </center> </b>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("<b>" + LanguageResource.LoadString("IDS_DATE") + DateTime.Now + "</b>");
                stringHtmlBuilder.Append("</head>");
                stringHtmlBuilder.Append("<body>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br> <b> " + LanguageResource.LoadString("STR_MSG_JUNK_FOUND") + " </b>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in tableHtmlJunk.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in tableHtmlJunk.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtmlJunk.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in tableHtmlPrivacy.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</br> <b> " + LanguageResource.LoadString("IDS_TEMPORARYFILES") + " </b>");
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in tableHtmlPrivacy.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtmlPrivacy.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in tableHtmlBrowser.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</br> <b> " + LanguageResource.LoadString("IDS_DU_CONTROL_NAME") + " </b>");
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in tableHtmlBrowser.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtmlBrowser.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in tableHtmlMalware.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in tableHtmlMalware.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in tableHtmlMalware.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                stringHtmlBuilder.Append("</br> <b> " + LanguageResource.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION") + " </b>");
                stringHtmlBuilder.Append("<table border='1px' cellpadding='3' cellspacing='0' bgcolor='white' style='font-family:Garamond; font-size:medium'>");
                stringHtmlBuilder.Append("<tr >");

                foreach (DataColumn dataColumn in ipDatatable.Columns)
                {
                    stringHtmlBuilder.Append("<td  bgcolor='#E1E1E1'>");
                    stringHtmlBuilder.Append(dataColumn.ColumnName);
                    stringHtmlBuilder.Append("</td>");
                }
                stringHtmlBuilder.Append("</tr>");

                foreach (DataRow Row in ipDatatable.Rows)
                {
                    stringHtmlBuilder.Append("<tr >");
                    foreach (DataColumn Colum in ipDatatable.Columns)
                    {
                        stringHtmlBuilder.Append("<td >");
                        stringHtmlBuilder.Append(System.Net.WebUtility.HtmlEncode(Row[Colum.ColumnName].ToString()));
                        stringHtmlBuilder.Append("</td>");
                    }

                    stringHtmlBuilder.Append("</tr>");
                }

                stringHtmlBuilder.Append("</br>");
                stringHtmlBuilder.Append("</br> <b> " + LanguageResource.LoadString("IDS_STR_SCAN_IDENTITY_TRACES") + " </b>");

                stringHtmlBuilder.Append("</table>");
                stringHtmlBuilder.Append("</body>");
                stringHtmlBuilder.Append("</html>");
                String str = stringHtmlBuilder.ToString();
                return str;
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("Exception | ExportDatatableToHtml() | DAPForm.cs", objEx);
                return string.Empty;
            }
            finally
            {
                stringHtmlBuilder = null;
            }
        }

        private void btnCheckforUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StopAnimation();

                // RunWorkerAsync throws InvalidOperationException on a worker that is already
                // running, so a second click during a check does nothing.
                if (!obgUpdator.IsBusy)
                {
                    GACHelper.ButtonClickActions(eUTM_BTN_TYPE.btnCheckForUpdate.ToString(), AppActions.BTN_Click.ToString());

                    AppGlobal1.ASPScanStarting.IsCheckforUpdateClicked = true;

                    obgUpdator.RunWorkerAsync(true);
                }
            }
            catch (Exception err)
            {
                objLog.CreateCustomLog("btnCheckforUpdate_Click", err);
            }
        }

        /// <summary>
        /// Runs on a worker thread. All UI work goes through Invoke. The flags are reset first so a
        /// previous run's state does not carry over.
        /// </summary>
        private void obgCheckForUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                UpdateGlobals.isAppupdatefoundandasked = false;
                UpdateGlobals.isfrommanualupdatebutton = false;
                _objCommonClass1.SetUpdateCancelled(false);

                MainDownloadUpdates = false;

                eUpdateStatus updateStatus = _objCommonClass1.CheckForUpdates(true);

                bool showNone = false;
                // A missing argument counts as false. When it is false, the check stays silent on
                // "no update" and on errors, and only prompts when an app update is found.
                if (e.Argument != null)
                {
                    showNone = Convert.ToBoolean(e.Argument);
                }

                if (showNone == true)
                {
                    UpdateGlobals.isfrommanualupdatebutton = true;
                }

                switch (updateStatus)
                {
                    case eUpdateStatus.NewAppUpdateAvailable:
                    // An app update, mandatory or not, always shows the prompt through
                    // CheckUpdateAvailable, whoever started the check.
                    case eUpdateStatus.NewAppUpdateAvailableMandatory:
                        UpdateGlobals.isAppupdatefoundandasked = false;
                        UpdateGlobals.isfrommanualupdatebutton = true;
                        Invoke(new Action(CheckUpdateAvailable));
                        break;
                    case eUpdateStatus.NewDatabaseUpdateAvailable:
                        // A database-only update shows nothing here. It only sets the flag.
                        UpdateGlobals.isAppupdatefoundandasked = true;
                        break;
                    case eUpdateStatus.UpdateNotAvailable:
                        UpdateGlobals.isAppupdatefoundandasked = false;
                        AppGlobal1.ASPScanStarting.IsCheckforUpdateClicked = false;
                        if (showNone == true)
                        {
                            Invoke(new Action(ShowNoneAvailable));
                        }
                        break;
                    case eUpdateStatus.UpdateError:
                        if (showNone == true)
                        {
                            Invoke(new Action(ShowUpdateError));
                        }
                        break;
                }

                // The analysis log is written after every status, but not when an exception skips
                // to the catch block.
                Invoke(new Action(WriteAnalysisLog));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("{0}|oBgCheckForUpdate_DoWork()|Error:{1}", this.Name, ex.Message));
            }
        }

        private void btnUpdateClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The cancel flag is set before the progress window closes, so code checking it
                // sees the cancellation.
                _objCommonClass1.SetUpdateCancelled(true);

                if (dALForms != null)
                {
                    dALForms.Close();
                }

                ShowStatusWindow(this);
            }
            catch (Exception objEx)
            {
                objLog.CreateCustomLog("btnUpdateClose_MouseDown() | ", objEx);
            }
        }

        /// <summary>
        /// Only checks for updates and downloads one when an app update is found. A database-only
        /// update or no update leads to no download.
        /// </summary>
        private void obgUpdator_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                eUpdateStatus updateStatus = eUpdateStatus.None;               
                updateStatus = _objCommonClass1.CheckForUpdates(true);
                
                if (updateStatus == eUpdateStatus.NewAppUpdateAvailable || updateStatus == eUpdateStatus.NewAppUpdateAvailableMandatory)
                {
                    showProgressUpdate(Nags.NagUpdateDownloading.ToString(), AppActions.Show.ToString(), true, true);

                    // There is a one-second pause between showing the download progress and
                    // starting the download.
                    System.Threading.Thread.Sleep(1000);

                    _objCommonClass1.DownloadUpdate();
                }

            }
            catch (System.Exception e1)
            {
                LogHelper.WriteLog(string.Format("{0}|oBgUpdater_DoWork()|exception:{1}", this, e1.Message));
            }
        }

        private void obgUpdator_RunWorkerCompleted1(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (dALForms != null)
                {
                    dALForms.Close();
                }

                ShowStatusWindow(this);

                // isUpdateSucess is not set in this handler.
                if (isUpdateSucess)
                {
                    Invoke(new Action(UpdateAppSucess));
                }
            }
            catch (Exception e1)
            {
                LogHelper.WriteLog(string.Format("{0}|oBgUpdater_RunWorkerCompleted()|exception:{1}", this, e1.Message));
            }
        }
    }
}
