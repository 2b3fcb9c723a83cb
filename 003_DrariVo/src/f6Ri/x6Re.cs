namespace f6Ri
{
    /// <summary>
    /// A driver of a downloaded backup list: its category, the id of the category's icon, its
    /// name and the backup location it belongs to.
    /// </summary>
    public class x6Re
    {
        private int catId;
        private string name;
        private string location;

        public string Category { get; set; }

        public int O6Ry() { return catId; }

        public void J6Rf(int value) { catId = value; }

        public string y6R5() { return name; }

        public void w6RH(string value) { name = value; }

        public string V6RE() { return location; }

        public void o6RM(string value) { location = value; }
    }
}
