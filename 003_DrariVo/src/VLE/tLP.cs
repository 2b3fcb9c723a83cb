namespace VLE
{
    /// <summary>One row of the database's SpywareMaster table: id, name, threat level and category.</summary>
    public class tLP
    {
        private string name = string.Empty;

        public uint Id { get; private set; }

        public short ThreatLevel { get; set; }

        public short Category { get; set; }

        public void DLU(uint value)
        {
            Id = value;
        }

        public string wLb()
        {
            return name;
        }

        public void BL5(string value)
        {
            name = value;
        }
    }
}
