using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace U6Y5
{
    /// <summary>
    /// The search box of the startup, uninstall and app manager lists: what is typed filters the rows
    /// of TargetControl to those with a text column that holds it.
    /// </summary>
    public class n6Yi : TextBox
    {
        private ItemsControl target;

        public n6Yi()
        {
            TextChanged += (s, e) => ApplyFilter();
        }

        /// <summary>The hint shown for the box.</summary>
        public object Header
        {
            get { return ToolTip; }
            set { ToolTip = value; }
        }

        public string FilterText
        {
            get { return Text; }
            set { Text = value ?? string.Empty; }
        }

        public ItemsControl TargetControl
        {
            get { return target; }
            set { target = value; ApplyFilter(); }
        }

        private void ApplyFilter()
        {
            if (target == null) return;
            var view = CollectionViewSource.GetDefaultView(target.ItemsSource ?? target.Items);
            if (view == null) return;
            string text = Text;
            if (string.IsNullOrEmpty(text)) view.Filter = null;
            else view.Filter = item => item != null && item.GetType().GetProperties()
                .Where(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
                .Any(p => ((string)p.GetValue(item))?.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
