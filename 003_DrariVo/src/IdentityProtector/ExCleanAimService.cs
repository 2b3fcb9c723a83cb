using System.Data;
using System.IO;

namespace IdentityProtector
{
    /// <summary>
    /// Reads and writes the identity scan result that MarksDatabase keeps: a data set stored as XML
    /// with its schema. It holds no passwords (the identity scan reads none), so nothing is
    /// encrypted or decrypted.
    /// </summary>
    public class ExCleanAimService
    {
        /// <summary>
        /// A new scan result, in a data set so that it can be stored: the columns the identity
        /// screen binds, in the order the identity scan (PrivacyScans.SavedLogins.LoginScanner) reports a login.
        /// </summary>
        public static DataTable NewScanResultTable()
        {
            DataTable table = new DataSet("IdentityScan").Tables.Add("Logins");
            table.Columns.Add("nid", typeof(int));
            table.Columns.Add("Location");
            table.Columns.Add("UserName");
            table.Columns.Add("UserNameEncrypted");
            table.Columns.Add("Password");
            table.Columns.Add("TempPassword");
            table.Columns.Add("IsLoginDataForAccount", typeof(bool));
            table.Columns.Add("eyeshowpass");
            table.Columns.Add("SID");
            return table;
        }

        /// <summary>The first table of the stored data set; an empty table when it holds none.</summary>
        public DataTable DeserializeDataSetFromMemory(MemoryStream stream)
        {
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(stream, XmlReadMode.ReadSchema);
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
        }

        public MemoryStream SerializeDataSetToMemory(DataTable table)
        {
            MemoryStream stream = new MemoryStream();
            table.DataSet.WriteXml(stream, XmlWriteMode.WriteSchema);
            stream.Position = 0;
            return stream;
        }
    }
}
