/*
 * Builds a DataTable from a typed list, with one column per property of T that TypeDescriptor
 * reports and one row per item.
 */
using System.Collections.Generic;
using System.Data;

namespace ExtensionMethods
{
    public static partial class CommonExtensions
    {
        public static DataTable ToDataTable<T>(this IList<T> data)
        {
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            // Columns are added in the descriptor order, so index i in the values array below
            // always lines up with column i.
            for (int i = 0; i < properties.Count; i++)
            {
                System.ComponentModel.PropertyDescriptor property = properties[i];
                // Nullable property types become their underlying type, since a DataTable column
                // cannot have a Nullable type; for example an int? property gives an int column.
                table.Columns.Add(property.Name, System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }

            object[] values = new object[properties.Count];
            // An empty list gives a table with columns but no rows; a null list throws here.
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
