using System.Data;
using System.IO;

namespace a6a4
{
    /// <summary>
    /// Reads and writes the identity scan result that MarksDatabase keeps: a data set stored as XML
    /// with its schema. It holds no passwords (the identity scan reads none), so nothing is
    /// encrypted or decrypted.
    /// </summary>
    public class ExCleanAimService
    {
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
