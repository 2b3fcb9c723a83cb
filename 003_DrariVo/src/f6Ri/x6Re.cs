namespace f6Ri
{
    /// <summary>
    /// One driver of a backup archive, as the restore tree lists it: its category, category
    /// number, name and the archive it is in.
    /// </summary>
    public class x6Re
    {
        private int categoryId;

        private string name;

        private string location;

        public string Category { get; set; }

        public int O6Ry()
        {
            return categoryId;
        }

        public void J6Rf(int value)
        {
            categoryId = value;
        }

        public string y6R5()
        {
            return name;
        }

        public void w6RH(string value)
        {
            name = value;
        }

        public string V6RE()
        {
            return location;
        }

        public void o6RM(string value)
        {
            location = value;
        }
    }
}
