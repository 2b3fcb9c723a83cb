/*
 * Writes logs to the file made by joining the folder path and file name, along two separate
 * routes. WriteLog and WriteGridLog turn a text and the rows of a DataGridView into a LogDetails
 * XML fragment and write it straight to the file, replacing what was there. CreateLog,
 * AddLogDetails and SaveLog build an XmlDocument under a Log root, one LogDetails element per
 * AddLogDetails call, then save it, so CreateLog must come first. AppendLine adds single lines to
 * the end of the file, and the public bool methods report failure by returning false instead of
 * throwing.
 */
namespace Logging
{
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml;

    public class LogWriter : IDisposable
    {
        private string fileName;
        private string folderPath;
        private string title;
        private string borderStyle;
        private StringBuilder builder;
        /// <summary>
        /// Held only while a write is in progress: AppendLine and WriteGridLog open it if null,
        /// then close it and set it back to null, so every call opens the file afresh.
        /// </summary>
        private StreamWriter writer;
        private string headerForeColor;
        private string headerBackColor;
        private string rowForeColor;
        private string rowBackColor;
        private string alternateRowBackColor;
        public DataSet LogData;
        private JdY.RdI helper;
        private XmlDocument document;

        static LogWriter()
        {
            gSXj.kSXC.BSXE();
        }

        private void Initialize()
        {
        }

        ~LogWriter()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Drops the builder and disposes the writer and helper, nulling each so a second call
        /// finds nothing left to release; the same steps run whether the call comes from Dispose or
        /// the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.builder != null)
            {
                this.builder = null;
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

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string GetFileName()
        {
            return this.fileName;
        }

        public void SetFileName(string value)
        {
            this.fileName = value;
        }

        public string GetFolderPath()
        {
            return this.folderPath;
        }

        /// <summary>
        /// A trailing backslash is added when missing so GetFilePath can simply concatenate: folder
        /// C:\Logs with file name scan.xml gives C:\Logs\scan.xml. A null value is stored and then
        /// throws NullReferenceException at the EndsWith check.
        /// </summary>
        public void SetFolderPath(string value)
        {
            this.folderPath = value;
            if (!this.folderPath.EndsWith("\\"))
            {
                this.folderPath = this.folderPath + "\\";
            }
        }

        /// <summary>
        /// Plain concatenation; if the folder was never set it contributes nothing, leaving just
        /// the file name, which file APIs resolve against the current directory.
        /// </summary>
        public string GetFilePath()
        {
            return this.folderPath + this.fileName;
        }

        public string GetHeaderForeColor()
        {
            return this.headerForeColor;
        }

        public void SetHeaderForeColor(string value)
        {
            this.headerForeColor = value;
        }

        public string GetHeaderBackColor()
        {
            return this.headerBackColor;
        }

        public void SetHeaderBackColor(string value)
        {
            this.headerBackColor = value;
        }

        public string GetRowForeColor()
        {
            return this.rowForeColor;
        }

        public void SetRowForeColor(string value)
        {
            this.rowForeColor = value;
        }

        public string GetRowBackColor()
        {
            return this.rowBackColor;
        }

        public void SetRowBackColor(string value)
        {
            this.rowBackColor = value;
        }

        public string GetAlternateRowBackColor()
        {
            return this.alternateRowBackColor;
        }

        public void SetAlternateRowBackColor(string value)
        {
            this.alternateRowBackColor = value;
        }

        /// <summary>
        /// Makes sure the builder and writer exist, then hands off to WriteGridLog, which reuses
        /// that writer. False comes back only when an exception escapes here, such as the file
        /// failing to open, because WriteGridLog's own result is not checked.
        /// </summary>
        public bool WriteLog(string text, DataGridView grid)
        {
            bool result = true;
            try
            {
                if (this.builder == null)
                {
                    this.builder = new StringBuilder();
                }
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath());
                }
                this.WriteGridLog(text, grid);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public bool CreateLog()
        {
            bool result = true;
            try
            {
                if (this.builder == null)
                {
                    this.builder = new StringBuilder();
                }
                this.builder.Length = 0;
                this.builder.Append("<?xml version='1.0' standalone='yes'?>" + Environment.NewLine);
                this.builder.Append("<?xml-stylesheet type='text/xsl' href='LogStyleSheet.xslt'?>" + Environment.NewLine);
                this.builder.Append("<Log>" + Environment.NewLine);
                this.builder.Append("</Log>" + Environment.NewLine);
                this.writer = null;
                this.document = new XmlDocument();
                // The fixed skeleton is parsed into a new document whose empty Log root is where
                // AddLogDetails later appends its elements.
                this.document.LoadXml(this.builder.ToString());
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public bool SaveLog()
        {
            bool result = true;
            try
            {
                // Saves to the same path the other methods write to, overwriting it; without a
                // prior CreateLog the document is null, the call throws and false is returned.
                // After a successful save the document is dropped, so another CreateLog is needed
                // before adding details again.
                this.document.Save(this.GetFilePath());
                if (this.document != null)
                {
                    this.document = null;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Appends the opening HTML up to body, with the title field and two CSS classes, Header
        /// and rows; the builder must already exist, otherwise the exception is caught and false
        /// returned.
        /// </summary>
        private bool AppendHtmlHeader()
        {
            bool result = true;
            try
            {
                this.builder.Append("<html>" + Environment.NewLine);
                this.builder.Append("<head>" + Environment.NewLine);
                this.builder.Append("<title>" + Environment.NewLine);
                this.builder.Append(this.title + Environment.NewLine);
                this.builder.Append("</title>" + Environment.NewLine);
                this.builder.Append("<style>" + Environment.NewLine);
                this.builder.Append(".Header {color: #FFFFFF; font-family: Verdana, Arial, Helvetica, sans-serif;font-size: x-small;font-weight: bold;}" + Environment.NewLine);
                this.builder.Append(".rows {font-family: Verdana, Arial, Helvetica, sans-serif; font-size: x-small; }" + Environment.NewLine);
                this.builder.Append("</style>" + Environment.NewLine);
                this.builder.Append("</head>" + Environment.NewLine);
                this.builder.Append("<body>" + Environment.NewLine);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private bool AppendHtmlFooter()
        {
            bool result = true;
            try
            {
                this.builder.Append("</body>" + Environment.NewLine);
                this.builder.Append("</html>" + Environment.NewLine);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Opens the file in append mode, writes the text plus a newline, then closes and releases
        /// the writer, so each line is on disk when the call returns. A writer left open by a
        /// failed grid write is used instead and closed here.
        /// </summary>
        public bool AppendLine(string text)
        {
            bool result = true;
            try
            {
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath(), true);
                }
                this.writer.Write(text + Environment.NewLine);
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
        /// Assembles one LogDetails fragment: a Title element wrapping a Body with the given text,
        /// then one LogDetail per grid row. The text goes in as given, so any markup in it becomes
        /// part of the output, whereas cell values are encoded.
        /// </summary>
        public bool WriteGridLog(string text, DataGridView grid)
        {
            bool result = true;
            try
            {
                if (this.builder == null)
                {
                    this.builder = new StringBuilder();
                }
                if (this.writer == null)
                {
                    this.writer = new StreamWriter(this.GetFilePath());
                }
                // The builder is cleared first, so a second call on the same instance writes only
                // its own grid.
                this.builder.Length = 0;
                this.builder.Append("<LogDetails>" + Environment.NewLine);
                this.builder.Append(" <Title> " + Environment.NewLine + "<Body>" + text + "</Body>" + Environment.NewLine + "</Title>" + Environment.NewLine);
                this.builder.Append(this.BuildGridRows(text, grid));
                this.builder.Append("</LogDetails>" + Environment.NewLine);
                // Writing, closing and nulling in this order flushes the fragment and frees the
                // file; since the writer is opened without append, the next call overwrites the
                // file. On an exception the writer stays open and is reused later.
                this.writer.Write(this.builder.ToString());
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
        /// Skips the placeholder row for new entries, wraps each other row in LogDetail and turns
        /// each cell into an element named after its column's Name. Values are HTML-encoded and
        /// null gives an empty element, so a cell holding a&lt;b in column Path becomes a Path
        /// element containing a&amp;lt;b.
        /// </summary>
        private string BuildGridRows(string text, DataGridView grid)
        {
            StringBuilder rows = new StringBuilder();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!row.IsNewRow)
                {
                    rows.Append("<LogDetail>" + Environment.NewLine);
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        rows.Append("<");
                        rows.Append(grid.Columns[cell.ColumnIndex].Name);
                        rows.Append(">");
                        string value = (cell.Value != null) ? HttpUtility.HtmlEncode(cell.Value.ToString()) : "";
                        rows.Append(value);
                        rows.Append("</");
                        rows.Append(grid.Columns[cell.ColumnIndex].Name);
                        rows.Append(">" + Environment.NewLine);
                    }
                    rows.Append("</LogDetail>" + Environment.NewLine);
                }
            }
            return rows.ToString();
        }

        /// <summary>
        /// Adds one LogDetails element under the Log root and returns the XML written for its
        /// tables. It needs CreateLog first and swallows every exception, returning the text
        /// gathered so far; in that case the element is not attached.
        /// </summary>
        public string AddLogDetails(string logId, DataSet data)
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                XmlNode node = this.document.SelectSingleNode("Log");
                XmlNode newChild = this.document.CreateNode(XmlNodeType.Element, "LogDetails", null);
                // The id is split on underscores: the first part becomes LogID and the second
                // Dated, later parts ignored. For 42_x the attributes are 42 and x; for 42 alone
                // Dated is empty. Split always yields at least one part, so this branch always
                // runs.
                string[] strArray = logId.Split(new char[] { '_' });
                if (strArray.Length > 0)
                {
                    XmlAttribute node2 = this.document.CreateAttribute("LogID");
                    node2.Value = !string.IsNullOrEmpty(strArray[0]) ? Convert.ToString(strArray[0]) : "";
                    XmlAttribute attribute2 = this.document.CreateAttribute("Dated");
                    attribute2.Value = (strArray.Length > 1 && !string.IsNullOrEmpty(strArray[1])) ? Convert.ToString(strArray[1]) : "";
                    newChild.Attributes.Append(node2);
                    newChild.Attributes.Append(attribute2);
                    attribute2 = null;
                    node2 = null;
                }
                string str = string.Empty;
                foreach (DataTable current in data.Tables)
                {
                    // The table's owning DataSet, the one passed in, is renamed to the table name
                    // without _section; WriteXml uses that name for the element wrapping the rows,
                    // which is what SetSectionTitle then looks up. After the loop the caller's
                    // DataSet keeps the last table's name.
                    DataSet dataSet = current.DataSet;
                    dataSet.DataSetName = current.TableName.Replace("_section", "");
                    str = dataSet.DataSetName;
                    StringWriter w = new StringWriter();
                    current.WriteXml(w, XmlWriteMode.IgnoreSchema);
                    builder.Append(w);
                    newChild.InnerXml = newChild.InnerXml + w.ToString();
                    w.Close();
                    w.Dispose();
                    dataSet = null;
                    this.SetSectionTitle(ref newChild, str);
                }
                node.AppendChild(newChild);
            }
            catch (Exception)
            {
            }
            return builder.ToString();
        }

        /// <summary>
        /// Sets a title attribute on the first child of parent named sectionName. Windows_Mail
        /// sections get Windows Live Mail when the OS major version is above 5, else Outlook
        /// Express; Internet_Explorer sections get Microsoft Edge when it is 10, else Internet
        /// Explorer; other names get underscores turned into spaces, so Startup_Items becomes
        /// Startup Items. A missing child makes the null node throw, which is rethrown and ends the
        /// caller's loop.
        /// </summary>
        private void SetSectionTitle(ref XmlNode parent, string sectionName)
        {
            XmlNode node = null;
            try
            {
                node = parent.SelectSingleNode(sectionName);
                XmlAttribute node2 = this.document.CreateAttribute("title");
                if (sectionName.IndexOf("Windows_Mail") > -1)
                {
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        node2.Value = "Windows Live Mail";
                    }
                    else
                    {
                        node2.Value = "Outlook Express";
                    }
                }
                else if (sectionName.IndexOf("Internet_Explorer") > -1)
                {
                    if (Environment.OSVersion.Version.Major == 10)
                    {
                        node2.Value = "Microsoft Edge";
                    }
                    else
                    {
                        node2.Value = "Internet Explorer";
                    }
                }
                else
                {
                    node2.Value = sectionName.Replace("_", " ");
                }
                node.Attributes.Append(node2);
                node2 = null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                node = null;
            }
        }

        /// <summary>
        /// Sets the default title and colours, given as names or six-digit hex without a leading #,
        /// creates the empty LogData set and the helper, and leaves the document null until
        /// CreateLog.
        /// </summary>
        public LogWriter() {
            oSwT.HSwG.mSjp();
            this.title = "IDSecure Log";
            this.borderStyle = "none";
            this.headerForeColor = "white";
            this.headerBackColor = "8064A2";
            this.rowForeColor = "black";
            this.rowBackColor = "E5E0EC";
            this.alternateRowBackColor = "CCC0DA";
            this.LogData = new DataSet();
            this.helper = new JdY.RdI();
            this.document = null;
            this.Initialize();
        }
    }
}
