/*
 * Writes table data as markup text to a file at folderPath joined to fileName, and separately
 * builds an in-memory XmlDocument from DataSet tables. H55, also reached through d5H, turns each
 * data row of a DataGridView into element lines and overwrites the file, while F5l appends single
 * lines to it. R5y starts a new XmlDocument from fixed root markup, a5B adds one tagged child per
 * call built from a DataSet's tables, and a59 saves the document to the same path and drops it.
 * The StringBuilder and StreamWriter fields are shared by these methods and created on demand.
 * d5H, R5y, a59, F5l and H55 catch exceptions and return false, while a5B swallows them and
 * returns whatever text it built.
 */
using IOR;
using lcM;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;

namespace R5E
{
    public class S5Q : IDisposable
    {
        private string fileName;
        /// <summary>
        /// Stored by y5Z with a fixed suffix appended when missing; b5L puts it directly before
        /// fileName, so any separator between them has to come from this value.
        /// </summary>
        private string folderPath;
        private string headingText;
        private string captionText;
        /// <summary>
        /// Shared by H55, R5y and the header and footer helpers; H55 and R5y clear it before
        /// building, so its contents belong to whichever of them ran last.
        /// </summary>
        private StringBuilder xmlBuilder;
        /// <summary>
        /// H55 and F5l close this writer and reset it to null after writing, so each later write
        /// reopens the file at b5L(); if an exception hits before the reset, it stays set and the
        /// next write reuses it.
        /// </summary>
        private StreamWriter fileWriter;
        private string labelText;
        private string descriptionText;
        private string versionText;
        private string tableName;
        private string footerText;
        /// <summary>
        /// Created empty by the constructor; a5B reads tables from its own DataSet argument rather
        /// than from this field.
        /// </summary>
        public DataSet I5R;

        private Ucb helper;
        /// <summary>
        /// Null until R5y creates it and again after a59 saves it; a5B and a59 dereference it, so a
        /// null value ends in their catch blocks.
        /// </summary>
        private XmlDocument reportDocument;

        #region Constructors

        /// <summary>
        /// Empty; the constructor calls it as its last step.
        /// </summary>
        private void Initialize()
        {

        }
        #endregion

        #region Properties
        public string o5O()
        {
            string ret = fileName;
            return ret;
        }
        /// <summary>
        /// Stores the name exactly as given, with none of the suffix handling y5Z applies to the
        /// folder.
        /// </summary>
        public void w5F(string value)
        {
            fileName = value;
        }
        public string M5G()
        {
            string ret = folderPath;
            return ret;
        }
        public void y5Z(string value)
        {
            folderPath = value;
            
            // A value lacking the fixed ending gets the suffix added once, and a value already
            // ending with it is kept unchanged; a null value throws from EndsWith, and this setter
            // does not catch it.
            if (!folderPath.EndsWith(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859685399)))
                folderPath += hECL.BECh.EECs(-1484225169 ^ -1484226451);
        }
        public string b5L()
        {
            // Plain concatenation: if folderPath is still null, C# treats it as empty, so the
            // result is fileName alone.
            string ret = folderPath + fileName;
            return ret;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Fills the text fields with fixed defaults that the accessor pairs below can replace, and
        /// creates the DataSet and the helper object that Dispose later releases.
        /// </summary>
        public S5Q()
        {
            headingText = hECL.BECh.EECs(-1051235386 ^ -1051232828);
            captionText = hECL.BECh.EECs(1580054642 ^ 1580050028);
            labelText = hECL.BECh.EECs(2144439853 ^ 2144440327);
            descriptionText = hECL.BECh.EECs(-1422680504 ^ -1422688144);
            versionText = hECL.BECh.EECs(1349317165 ^ 1349315685);
            tableName = hECL.BECh.EECs(-385934304 ^ -385940874);
            footerText = hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864409402);
            I5R = new DataSet();
            helper = new lcM.Ucb();
            reportDocument = null;

            Initialize();
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~S5Q()
        {
            Dispose(false);
        }

        /// <summary>
        /// Opens the writer without the append flag before H55 runs, and H55 then reuses that open
        /// writer. H55's own result is discarded, so d5H returns false only when creating the
        /// builder or the writer throws.
        /// </summary>
        public bool d5H(String title, DataGridView tableRecord)
        {
            bool ret = true;
            int tmpREcords = 0;
            string tbName = tableName;

            try
            {
                if (xmlBuilder == null)
                {
                    xmlBuilder = new StringBuilder();
                }
                if (fileWriter == null)
                {
                    fileWriter = new StreamWriter(b5L());
                }
                H55(title, tableRecord);

            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        
        /// <summary>
        /// R5y has to run before a5B or a59, because reportDocument is null until this method sets
        /// it. The builder is cleared first, so grid output left by H55 or an earlier call does not
        /// come before the root markup.
        /// </summary>
        public bool R5y()
        {
            bool ret = true;
            string path;
            try
            {
                if (xmlBuilder == null)
                {
                    xmlBuilder = new StringBuilder();
                }
                path = string.Empty;
                path = System.Windows.Forms.Application.StartupPath;
                xmlBuilder.Clear();
                //Root node building
                xmlBuilder.Append(hECL.BECh.EECs(-638836791 ^ -638844481) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(-1075924626 ^ -1075925080) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(-984449870 ^ -984456208) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564402798) + Environment.NewLine);            
                // Dropping the writer reference means the next F5l or H55 call opens a fresh
                // writer at b5L().
                fileWriter = null;
                // The new document is assigned before LoadXml, so if the built markup fails to
                // parse, the method returns false but reportDocument is an empty document rather
                // than null.
                reportDocument = new XmlDocument();
                reportDocument.LoadXml(xmlBuilder.ToString());
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        
        public bool a59()
        {
            bool ret = true;
            try
            {
                // Saves to the same b5L() path that H55 and F5l write to, replacing that file's
                // contents. After a successful save the field is null, so the next a5B needs
                // another R5y first.
                reportDocument.Save(b5L());                
                if (reportDocument != null)
                    reportDocument = null;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Appends eleven lines, the fourth being headingText as stored and unencoded; a null
        /// builder ends in the catch, which returns false.
        /// </summary>
        private bool AppendReportHeader()
        {
            bool ret = true;
            
            try
            {
                xmlBuilder.Append(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033586232) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(~-1002102642 ^ 1002094593) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037694930) + Environment.NewLine);
                xmlBuilder.Append(headingText + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(1240669900 ^ 1240662366) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(421240864 ^ 421248902) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(1557195697 ^ 1557197833) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(-1852618802 << 4 ^ 422861888) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182297682) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281401011) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(-1373106295 ^ -1373098269) + Environment.NewLine);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Appends two fixed lines; like the header helper it returns false instead of throwing
        /// when the builder is null.
        /// </summary>
        private bool AppendReportFooter()
        {
            bool ret = true;
            try
            {
                xmlBuilder.Append(hECL.BECh.EECs(1868497485 >> 6 ^ 29187443) + Environment.NewLine);
                xmlBuilder.Append(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604856823) + Environment.NewLine);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// When no writer is open, this opens the file in append mode, writes the value plus a
        /// newline and closes it at once, so each call adds one line. A later H55 still truncates
        /// the file. A null value writes only the newline, because null concatenates as empty.
        /// </summary>
        public bool F5l(string valueToWrite)
        {
            bool ret = true;
            try
            {
                if (this.fileWriter == null)
                {
                    fileWriter = new StreamWriter(b5L(), true);
                }
                fileWriter.Write(valueToWrite + Environment.NewLine); //writing the content to xml file
                fileWriter.Close();
                fileWriter = null;
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
        #endregion

        #region Property Sets
        /// <summary>
        /// Each accessor pair stores and returns its string unchanged; headingText has no pair, and
        /// only the constructor sets it.
        /// </summary>
        public string T58()
        {
            string ret = labelText;
            return ret;
        }
        public void D53(string value)
        {
            labelText = value;
        }

        public string i52()
        {
            string ret = descriptionText;
            return ret;
        }
        public void D5n(string value)
        {
            descriptionText = value;
        }

        public string O5P()
        {
            string ret = versionText;
            return ret;
        }
        public void F5N(string value)
        {
            versionText = value;
        }

        public string K5a()
        {
            string ret = tableName;
            return ret;
        }
        public void Q5r(string value)
        {
            tableName = value;
        }

        public string T5i()
        {
            string ret = footerText;
            return ret;
        }
        public void w57(string value)
        {
            footerText = value;
        }
        #endregion

        #region Methods Set

        /// <summary>
        /// The builder is cleared at the start of each call but not after a write. Each call writes
        /// only the new table to a freshly truncated file.
        /// </summary>
        public bool H55(String title, DataGridView tableRecord)
        {
            bool ret = true;
            int tmpRecords = 0;
            try
            {
                if (this.xmlBuilder == null)
                {
                    xmlBuilder = new StringBuilder();
                }

                if (fileWriter == null)
                {
                    // Opened without the append flag, so the file is truncated here; when d5H has
                    // already opened a writer, that writer is used instead.
                    fileWriter = new StreamWriter(b5L());
                }
                xmlBuilder.Clear();
                //Root node building
                xmlBuilder.Append(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197081705) + Environment.NewLine);
                // The title is inserted as given, without HTML encoding, unlike the cell values
                // Create_CSVData writes.
                xmlBuilder.Append(string.Concat(unchecked(new string[]{hECL.BECh.EECs(978155497 << 5 ^ 1236196506), Environment.NewLine, hECL.BECh.EECs(-(1064581710) ^ -1064573854), title, hECL.BECh.EECs(-2078429004 - -2081917568 ^ 3480276), Environment.NewLine, hECL.BECh.EECs(1316975520 - -2081260509 ^ -896739697), Environment.NewLine})));

                xmlBuilder.Append(Create_CSVData(title, tableRecord));

                xmlBuilder.Append(hECL.BECh.EECs(~483723239 ^ -483730914) + Environment.NewLine);

                // The whole builder goes out in one call, and Close flushes it to disk so the next
                // write starts from a new writer.
                fileWriter.Write(xmlBuilder);
                fileWriter.Close();
                fileWriter = null;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Builds one block per data row: an opening line, one line per cell that wraps the encoded
        /// value between fixed strings carrying the column Name, then a closing line. Example: two
        /// filled rows in a three-column grid give two blocks of three cell lines each. The empty
        /// placeholder row an editable grid shows last is skipped through IsNewRow.
        /// </summary>
        private string Create_CSVData(String title, DataGridView tableRecord)
        {
            StringBuilder addStr = new StringBuilder();

            foreach (DataGridViewRow row in tableRecord.Rows)
            {
                if (!row.IsNewRow)
                {
                    addStr.Append(hECL.BECh.EECs(-1484225169 ^ -1484216501) + Environment.NewLine);
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        addStr.Append(hECL.BECh.EECs(1948553402 ^ 1948551944));
                        // The column Name is used unencoded on both sides of the value.
                        addStr.Append(tableRecord.Columns[cell.ColumnIndex].Name);
                        addStr.Append(hECL.BECh.EECs(1029432289 ^ 1029437517));
                        // Example: a value a<b becomes a&lt;b; a null Value gives an empty string,
                        // and any other value goes through ToString first.
                        string cellValue = (cell.Value != null ? System.Web.HttpUtility.HtmlEncode(cell.Value.ToString()) : "");
                        addStr.Append(cellValue);
                        addStr.Append(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033599846));
                        addStr.Append(tableRecord.Columns[cell.ColumnIndex].Name);
                        addStr.Append(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064575458) + Environment.NewLine);
                    }
                    addStr.Append(hECL.BECh.EECs(1801132821 ^ 1801140563) + Environment.NewLine);
                }
            }
            return addStr.ToString();

        }
        /// <summary>
        /// Adds one SPs element under the document's OSOTSPCleanup root, with attributes from the
        /// title and one child per table, and returns the concatenated table text. Any exception is
        /// swallowed: the return is then the text gathered so far, and the element is not attached.
        /// </summary>
        public string a5B(String title, DataSet inputSP)
        {
            StringBuilder xmlString = new StringBuilder();
            System.Xml.XmlNode node; 
            System.Xml.XmlNode SP;
            try
            {
                // A bare name selects a child of the document, which is the root element; if R5y's
                // root has another name, node is null and AppendChild throws into the empty catch.
                node = reportDocument.SelectSingleNode("OSOTSPCleanup");

                SP = reportDocument.CreateNode(XmlNodeType.Element, "SPs", null);
                // Split always yields at least one element, so the length check passes. Example:
                // Foo_12_x gives Name Foo and EventID 12, while Foo with no underscore makes
                // split[1] throw, and the method returns an empty string with nothing added.
                string[] split = title.Split('_');
                if (split.Length > 0)
                {
                    XmlAttribute attribute1 = reportDocument.CreateAttribute("Name");
                    attribute1.Value = System.Convert.ToString(split[0]);

                    XmlAttribute attribute2 = reportDocument.CreateAttribute("EventID");
                    attribute2.Value = System.Convert.ToString(split[1]);

                    SP.Attributes.Append(attribute1);
                    SP.Attributes.Append(attribute2);

                    attribute2 = null;
                    attribute1 = null;
                }

                string FormatTitle = String.Empty;
                foreach (DataTable tb in inputSP.Tables)
                {
                    // tb.DataSet is the DataSet holding the table, here inputSP itself, so each
                    // pass renames inputSP and the name left at the end is the last table's.
                    DataSet newdataset = tb.DataSet;
                    // DataTable.WriteXml uses the containing DataSet's name as its root element,
                    // so this rename sets the element name SetAttribute later looks up. Example: a
                    // table named TableRules writes a root element named Rules; every occurrence
                    // of Table is removed.
                    newdataset.DataSetName = tb.TableName.Replace("Table", "");
                    FormatTitle = newdataset.DataSetName;
                    StringWriter sw = new StringWriter();
                    tb.WriteXml(sw, XmlWriteMode.IgnoreSchema);

                    xmlString.Append(sw);
                    // InnerXml is reparsed on each assignment, so SP gathers one root element per
                    // table in order; markup that fails to parse ends the loop in the catch.
                    SP.InnerXml = SP.InnerXml + sw.ToString();
                    sw.Close();
                    sw.Dispose();
                    newdataset = null;
                    // Runs once per table, each time finding the element just added by its renamed
                    // name.
                    SetAttribute(ref SP, FormatTitle);
                }
                node.AppendChild(SP);     //append record now           

            }
            catch (Exception)
            {

            }
            return xmlString.ToString();
            
            
        }
        /// <summary>
        /// A rule name that matches the first condition keeps the OS-version value the first block
        /// chose: the second block's last else runs only for a name matching neither. A rule name
        /// with no matching child node makes ruleNode null, and Append then throws to the caller.
        /// </summary>
        private void SetAttribute(ref System.Xml.XmlNode OSRule, string rulename)
        {
            XmlNode ruleNode = null;
            string fname = string.Empty;
            try
            {
                // Looks for a direct child of the SPs element whose name equals rulename, which is
                // the root element a5B just appended from WriteXml.
                ruleNode = OSRule.SelectSingleNode(rulename);

                XmlAttribute attribute = reportDocument.CreateAttribute(hECL.BECh.EECs(-509315241 ^ -509323805));
                if (rulename.IndexOf(hECL.BECh.EECs(-1872507336 ^ -1872499462)) > -1)
                {
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        attribute.Value = hECL.BECh.EECs(-1409255214 ^ -1409263092);
                    }
                    else
                    {
                        attribute.Value = hECL.BECh.EECs(-178894402 >> 5 ^ -5598903);
                    }
                }
                else
                { 
                    // Replace works on the original rulename, so for a name matching neither test,
                    // the second block's final Replace overwrites this value.
                    attribute.Value = rulename.Replace(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864408186), hECL.BECh.EECs(196081577 ^ 196078679));
                }
                // This block runs after the first one, so a name containing both tested strings
                // ends with this block's value.
                if (rulename.IndexOf(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197081307)) > -1)
                {
                    // OSVersion reports the version the process sees. For example, Windows 7 (6.1)
                    // gives Major 6, which passes the earlier >5 test but fails this ==10 test.
                    if (Environment.OSVersion.Version.Major == 10)
                    {
                        attribute.Value = hECL.BECh.EECs(1989783208 ^ 1989774842);
                    }
                    else
                    {
                        attribute.Value = hECL.BECh.EECs(-1572253437 ^ -1572244879);
                    }
                }
                else if (rulename.IndexOf(hECL.BECh.EECs(-1872507336 ^ -1872499462)) == -1)
                {
                    attribute.Value = rulename.Replace(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801041156), hECL.BECh.EECs(-2128544891 ^ -2128551813));
                }
                ruleNode.Attributes.Append(attribute);
                attribute = null;
            }
            catch (Exception)
            {
                // Rethrowing hands the failure to a5B's catch; the finally only clears the local
                // reference.
                throw;
            }
            finally
            {
                ruleNode = null;
            }
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// SuppressFinalize keeps the finalizer from repeating the cleanup; a second Dispose call
        /// does nothing, since the three fields it releases are already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the builder reference, disposes any open writer and calls the helper's Dispose,
        /// nulling each field so later calls skip it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (xmlBuilder != null)
            {
                xmlBuilder = null;
            }
            if (fileWriter != null)
            {
                fileWriter.Dispose();
                fileWriter = null;
            }
            if (helper != null)
            {
                helper.Dispose();
                helper = null;
            }
        }
        #endregion
    }
}
