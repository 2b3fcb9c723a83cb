/*
 * Writes log output to a file whose path is the folder path joined to the file name, in three
 * ways: appended text lines, XML fragments built from a DataGridView's rows, and an in-memory
 * XmlDocument that collects DataSet tables under a Log root. The XML path needs a fixed call
 * order: StartXmlLog, then any number of AddDataSetLog calls, then SaveXmlLog, which writes the
 * document and drops it. The grid and line paths share the logBuilder and writer fields. They open
 * a StreamWriter when none is open and close it after each write. Colour settings and an HTML
 * header and footer are kept here as well, and Dispose releases the writer, the builder and the
 * helper.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace Logging
{
    public class LogWriter : IDisposable
    {
        private void Initialize()
        {
        }

        /// <summary>
        /// Used only by WriteHtmlHeader; the grid methods take their own logTitle parameter, which
        /// hides this field.
        /// </summary>
        private string logTitle = "IDSecure Log";

        private string fileName;

        /// <summary>
        /// After SetFolderPath this ends in a backslash, so GetFilePath can join it straight to
        /// fileName.
        /// </summary>
        private string folderPath;

        private string borderStyle = "none";

        private string headerForeColor = "white";

        /// <summary>
        /// The colour values mix names such as white and black with six hex digits that have no
        /// leading #.
        /// </summary>
        private string headerBackColor = "8064A2";

        private string rowForeColor = "black";

        private string alternateRowBackColor = "E5E0EC";

        private string rowBackColor = "CCC0DA";

        public DataSet Pro = new DataSet();

        /// <summary>
        /// Shared buffer: StartXmlLog and WriteGridDetails clear it before building, so its
        /// contents last only until the next such call.
        /// </summary>
        private StringBuilder logBuilder;

        /// <summary>
        /// Null between writes: AppendLine and WriteGridDetails open it when it is null, then close
        /// it and set it back to null, so the file is not held open across calls.
        /// </summary>
        private StreamWriter writer;

        /// <summary>
        /// Its only use here is being disposed in Dispose(bool).
        /// </summary>
        private JdY.RdI helper = new JdY.RdI();

        /// <summary>
        /// StartXmlLog creates it, AddDataSetLog fills it, and SaveXmlLog sets it back to null.
        /// </summary>
        private XmlDocument xmlDocument = null;

        public LogWriter()
        {
            this.Initialize();
        }

        /// <summary>
        /// Runs only when Dispose() was not called, because Dispose suppresses finalization.
        /// </summary>
        ~LogWriter()
        {
            this.Dispose(false);
        }

        public string GetFileName()
        {
            return this.fileName;
        }

        public void SetFileName(string value_)
        {
            this.fileName = value_;
        }

        public string GetFolderPath()
        {
            return this.folderPath;
        }

        /// <summary>
        /// Adds a trailing backslash when it is missing: C:\Logs becomes C:\Logs\, and an empty
        /// string becomes a single backslash. A null value throws at EndsWith, and nothing here
        /// catches it.
        /// </summary>
        public void SetFolderPath(string value_)
        {
            this.folderPath = value_;
            if (!this.folderPath.EndsWith("\\"))
            {
                this.folderPath = this.folderPath + "\\";
            }
        }

        /// <summary>
        /// Plain concatenation: C:\Logs\ plus scan.xml gives C:\Logs\scan.xml. If the folder was
        /// never set, the null concatenates as empty, which leaves just the file name, relative to
        /// the current directory.
        /// </summary>
        public string GetFilePath()
        {
            return this.folderPath + this.fileName;
        }

        /// <summary>
        /// Opens the file without append when no writer is open, then lets WriteGridDetails reuse
        /// that writer. Returns false only when creating the builder or opening the file throws.
        /// </summary>
        public bool WriteGridLog(string logTitle, DataGridView DGV)
        {
            bool result = true;
            try
            {
                if (this.logBuilder == null)
                {
                    this.logBuilder = new StringBuilder();
                }
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath());
                }
                this.WriteGridDetails(logTitle, DGV);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Resets the document to an empty Log root that points at LogStyleSheet.xslt. The builder
        /// is cleared first, so a later call on the same instance starts again from an empty
        /// Log root.
        /// </summary>
        public bool StartXmlLog()
        {
            bool result = true;
            try
            {
                if (this.logBuilder == null)
                {
                    this.logBuilder = new StringBuilder();
                }
                this.logBuilder.Clear();
                this.logBuilder.Append("<?xml version='1.0' standalone='yes'?>" + Environment.NewLine);
                this.logBuilder.Append("<?xml-stylesheet type='text/xsl' href='LogStyleSheet.xslt'?>" + Environment.NewLine);
                this.logBuilder.Append("<Log>" + Environment.NewLine);
                this.logBuilder.Append("</Log>" + Environment.NewLine);
                // With writer cleared, the next AppendLine or WriteGridDetails opens a new
                // StreamWriter on whatever path is current at that time.
                this.writer = null;
                this.xmlDocument = new XmlDocument();
                this.xmlDocument.LoadXml(this.logBuilder.ToString());
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overwrites the file at GetFilePath, then clears the document, so further AddDataSetLog
        /// calls need a new StartXmlLog first. If StartXmlLog was never called, or SaveXmlLog is
        /// called a second time, Save throws inside the try and the method returns false.
        /// </summary>
        public bool SaveXmlLog()
        {
            bool result = true;
            try
            {
                this.xmlDocument.Save(this.GetFilePath());
                if (this.xmlDocument != null)
                {
                    this.xmlDocument = null;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Appends the HTML head, using the logTitle field as the page title and defining the
        /// Header and rows CSS classes, then opens body. If logBuilder is null, the exception is
        /// caught and false is returned.
        /// </summary>
        private bool WriteHtmlHeader()
        {
            bool result = true;
            try
            {
                this.logBuilder.Append("<html>" + Environment.NewLine);
                this.logBuilder.Append("<head>" + Environment.NewLine);
                this.logBuilder.Append("<title>" + Environment.NewLine);
                this.logBuilder.Append(this.logTitle + Environment.NewLine);
                this.logBuilder.Append("</title>" + Environment.NewLine);
                this.logBuilder.Append("<style>" + Environment.NewLine);
                this.logBuilder.Append(".Header {color: #FFFFFF; font-family: Verdana, Arial, Helvetica, sans-serif;font-size: x-small;font-weight: bold;}" + Environment.NewLine);
                this.logBuilder.Append(".rows {font-family: Verdana, Arial, Helvetica, sans-serif; font-size: x-small; }" + Environment.NewLine);
                this.logBuilder.Append("</style>" + Environment.NewLine);
                this.logBuilder.Append("</head>" + Environment.NewLine);
                this.logBuilder.Append("<body>" + Environment.NewLine);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Closes the body and html elements that WriteHtmlHeader opened; like the header, it needs
        /// logBuilder to exist.
        /// </summary>
        private bool WriteHtmlFooter()
        {
            bool result = true;
            try
            {
                this.logBuilder.Append("</body>" + Environment.NewLine);
                this.logBuilder.Append("</html>" + Environment.NewLine);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Opens the file in append mode and closes it after every line, so lines pile up after any
        /// earlier content and each line reaches disk before the call returns. Two calls with a and
        /// b add a and then b on separate lines.
        /// </summary>
        public bool AppendLine(string logLine)
        {
            bool result = true;
            try
            {
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath(), true);
                }
                this.writer.Write(logLine + Environment.NewLine);
                this.writer.Close();
                this.writer = null;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public string GetHeaderForeColor()
        {
            return this.headerForeColor;
        }

        public void SetHeaderForeColor(string value_)
        {
            this.headerForeColor = value_;
        }

        public string GetHeaderBackColor()
        {
            return this.headerBackColor;
        }

        public void SetHeaderBackColor(string value_)
        {
            this.headerBackColor = value_;
        }

        public string GetRowForeColor()
        {
            return this.rowForeColor;
        }

        public void SetRowForeColor(string value_)
        {
            this.rowForeColor = value_;
        }

        public string GetAlternateRowBackColor()
        {
            return this.alternateRowBackColor;
        }

        public void SetAlternateRowBackColor(string value_)
        {
            this.alternateRowBackColor = value_;
        }

        public string GetRowBackColor()
        {
            return this.rowBackColor;
        }

        public void SetRowBackColor(string value_)
        {
            this.rowBackColor = value_;
        }

        /// <summary>
        /// Writes the title and grid rows as one LogDetails block. The builder is cleared first,
        /// and the file opens without append, so each call writes only this grid.
        /// </summary>
        public bool WriteGridDetails(string logTitle, DataGridView DGV)
        {
            bool result = true;
            try
            {
                if (this.logBuilder == null)
                {
                    this.logBuilder = new StringBuilder();
                }
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath());
                }
                this.logBuilder.Clear();
                this.logBuilder.Append("<LogDetails>" + Environment.NewLine);
                // Produces a Title element that holds a Body element with the title text, each on
                // its own line. A logTitle of Scan gives <Body>Scan</Body> inside Title.
                this.logBuilder.Append(string.Concat(new string[]
                {
                    " <Title> ",
                    Environment.NewLine,
                    "<Body>",
                    logTitle,
                    "</Body>",
                    Environment.NewLine,
                    "</Title>",
                    Environment.NewLine
                }));
                this.logBuilder.Append(this.BuildGridRows(logTitle, DGV));
                this.logBuilder.Append("</LogDetails>" + Environment.NewLine);
                // Writes the builder's text. Closing and clearing the writer afterwards makes the
                // next call reopen the file and overwrite it.
                this.writer.Write(this.logBuilder);
                this.writer.Close();
                this.writer = null;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Turns each grid row into a LogDetail element whose children are named after the columns.
        /// A column Name holding a&amp;b becomes &lt;Name&gt;a&amp;amp;b&lt;/Name&gt;.
        /// </summary>
        private string BuildGridRows(string logTitle, DataGridView DGV)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (DataGridViewRow DGVR in DGV.Rows)
            {
                // The grid's placeholder row for entering new data is skipped, so only rows that
                // hold data are written.
                bool isNewRow = DGVR.IsNewRow;
                if (!isNewRow)
                {
                    stringBuilder.Append("<LogDetail>" + Environment.NewLine);
                    foreach (DataGridViewCell DGVC in DGVR.Cells)
                    {
                        stringBuilder.Append("<" + DGV.Columns[DGVC.ColumnIndex].Name + ">");
                        // A null cell gives an empty element; other values are HTML-encoded, so
                        // a<b is written as a&lt;b.
                        string value = (DGVC.Value != null) ? HttpUtility.HtmlEncode(DGVC.Value.ToString()) : "";
                        stringBuilder.Append(value);
                        stringBuilder.Append("</" + DGV.Columns[DGVC.ColumnIndex].Name + ">" + Environment.NewLine);
                    }
                    stringBuilder.Append("</LogDetail>" + Environment.NewLine);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Adds one LogDetails element under the Log root, with LogID and Dated attributes taken
        /// from the ID string and one child block per table, and returns the tables' XML as text.
        /// Needs StartXmlLog first; otherwise the exception is swallowed and an empty string is
        /// returned.
        /// </summary>
        public string AddDataSetLog(string logStringID, DataSet DSAn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                XmlNode documentElement = this.xmlDocument.SelectSingleNode("Log");
                XmlNode xmlNode = this.xmlDocument.CreateNode(XmlNodeType.Element, "LogDetails", null);
                // Splitting 7_Monday gives LogID 7 and Dated Monday, and any parts after the
                // second are ignored. An ID with no underscore makes array[1] throw: the catch
                // then returns an empty string and no node is appended.
                string[] array = logStringID.Split(new char[]
                {
                    '_'
                });
                if (array.Length != 0)
                {
                    XmlAttribute XMLAttribute = this.xmlDocument.CreateAttribute("LogID");
                    XMLAttribute.Value = ((!string.IsNullOrEmpty(array[0])) ? Convert.ToString(array[0]) : Convert.ToString(""));
                    XmlAttribute XMLAttribute2 = this.xmlDocument.CreateAttribute("Dated");
                    XMLAttribute2.Value = ((!string.IsNullOrEmpty(array[1])) ? Convert.ToString(array[1]) : Convert.ToString(""));
                    xmlNode.Attributes.Append(XMLAttribute);
                    xmlNode.Attributes.Append(XMLAttribute2);
                    XMLAttribute2 = null;
                    XMLAttribute = null;
                }
                string text = string.Empty;
                foreach (object obj in DSAn.Tables)
                {
                    DataTable dataTable = (DataTable)obj;
                    DataSet dataSet = dataTable.DataSet;
                    // DataTable.WriteXml names its root element after the owning DataSet. Renaming
                    // the DataSet first makes a table called Temp_Files_section come out under a
                    // Temp_Files root, which AddTitleAttribute then looks up. This renames the
                    // caller's DataSet, so afterwards it carries the name of the last table.
                    dataSet.DataSetName = dataTable.TableName.Replace("_section", "");
                    text = dataSet.DataSetName;
                    StringWriter writer = new StringWriter();
                    // IgnoreSchema writes only the rows, with no inline XSD.
                    dataTable.WriteXml(writer, XmlWriteMode.IgnoreSchema);
                    stringBuilder.Append(writer);
                    // Appending to InnerXml parses the combined markup again, so each table's
                    // block is added after the earlier ones.
                    xmlNode.InnerXml += writer.ToString();
                    writer.Close();
                    writer.Dispose();
                    dataSet = null;
                    // Called after the table's XML is in the node, because it searches the node
                    // for the element just added.
                    this.AddTitleAttribute(ref xmlNode, text);
                }
                // Reached only when every table succeeded, so one failing table leaves the
                // document without this LogDetails.
                documentElement.AppendChild(xmlNode);
            }
            catch (Exception)
            {
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Adds a title attribute to the child element named PrimaryName. Names containing
        /// Windows_Mail or Internet_Explorer get a fixed title chosen by the OS major version; any
        /// other name is used with underscores turned into spaces. If no child has that name,
        /// xmlNode is null, Append throws, and the error is passed back up to AddDataSetLog.
        /// </summary>
        private void AddTitleAttribute(ref XmlNode System_XmlNode, string PrimaryName)
        {
            XmlNode xmlNode = null;
            try
            {
                xmlNode = System_XmlNode.SelectSingleNode(PrimaryName);
                XmlAttribute XMLAttribute = this.xmlDocument.CreateAttribute("title");
                bool flag = PrimaryName.IndexOf("Windows_Mail") > -1;
                bool flag3 = PrimaryName.IndexOf("Internet_Explorer") > -1;
                if (flag)
                {
                    // Major version 6 or 10 gives Windows Live Mail, and 5 gives Outlook Express.
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        XMLAttribute.Value = "Windows Live Mail";
                    }
                    else
                    {
                        XMLAttribute.Value = "Outlook Express";
                    }
                }
                else if (flag3)
                {
                    // Only major version 10 maps to Microsoft Edge; every other version gives
                    // Internet Explorer.
                    if (Environment.OSVersion.Version.Major == 10)
                    {
                        XMLAttribute.Value = "Microsoft Edge";
                    }
                    else
                    {
                        XMLAttribute.Value = "Internet Explorer";
                    }
                }
                else
                {
                    // Temp_Files becomes Temp Files.
                    XMLAttribute.Value = PrimaryName.Replace("_", " ");
                }
                xmlNode.Attributes.Append(XMLAttribute);
                XMLAttribute = null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                xmlNode = null;
            }
        }

        /// <summary>
        /// Suppresses finalization, so the cleanup below runs once through this path and the
        /// finalizer does not run again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the same three fields whether it is called from Dispose or from the finalizer.
        /// Each field is set to null, so a second call finds all three null and does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.logBuilder != null)
            {
                this.logBuilder = null;
            }
            if (this.writer != null)
            {
                this.writer.Dispose();
                this.writer = null;
            }
            if (this.helper != null)
            {
                this.helper.Dispose();
                this.helper = null;
            }
        }
    }
}
