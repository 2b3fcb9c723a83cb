namespace BackupDrivers
{
    /// <summary>
    /// A driver of a downloaded backup list: its category, the id of the category's icon, its
    /// name and the backup location it belongs to.
    /// </summary>
    public class BackupDriver
    {
        private int catId;
        private string name;
        private string location;

        public string Category { get; set; }

        public int GetCategoryId() { return catId; }

        public void SetCategoryId(int value) { catId = value; }

        public string GetName() { return name; }

        public void SetName(string value) { name = value; }

        public string GetLocation() { return location; }

        public void SetLocation(string value) { location = value; }
    }
}
