/*
 * Holds one column's name, type and constraint text; SQLiteDatabase.CreateTable joins the three
 * with spaces into one column definition, where a null part adds only its separating space.
 */
namespace DatabaseColumn
{
    public class ColumnInfo
    {
        private string m_Name;
        private string type;
        private string constraint;

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string GetConstraint()
        {
            return constraint;
        }

        public void SetConstraint(string value)
        {
            constraint = value;
        }
    }
}
