namespace SpywareDefinitions
{
    /// <summary>One row of the database's SpywareMaster table: id, name, threat level and category.</summary>
    public class SpywareMasterEntry
    {
        private string name = string.Empty;

        public uint Id { get; private set; }

        public short ThreatLevel { get; set; }

        public short Category { get; set; }

        public void SetId(uint value)
        {
            Id = value;
        }

        public string GetName()
        {
            return name;
        }

        public void SetName(string value)
        {
            name = value;
        }
    }
}
