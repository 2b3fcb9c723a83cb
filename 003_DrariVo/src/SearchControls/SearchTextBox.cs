using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SearchControls
{
    /// <summary>
    /// The search box of the startup and uninstall lists: the rows of its target list are narrowed
    /// to those with a text that holds what is typed, in any case. Header is the hint it shows
    /// while it is empty.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        private ItemsControl targetControl;
        private string header;

        /// <summary>The list it filters; the list it filtered before is shown whole again.</summary>
        public ItemsControl TargetControl
        {
            get { return targetControl; }
            set
            {
                if (targetControl != null)
                {
                    targetControl.Items.Filter = null;
                }
                targetControl = value;
                ApplyFilter();
            }
        }

        public string FilterText
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                ShowHint();
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ShowHint();
            ApplyFilter();
        }

        /// <summary>A row matches when one of its text properties holds the typed text.</summary>
        private static bool Matches(object row, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            return row != null && row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.PropertyType == typeof(string) && property.CanRead && property.GetIndexParameters().Length == 0)
                .Any(property => ((string)property.GetValue(row, null) ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private void ApplyFilter()
        {
            if (targetControl != null)
            {
                string text = Text;
                targetControl.Items.Filter = string.IsNullOrEmpty(text) ? null : new Predicate<object>(row => Matches(row, text));
            }
        }

        private void ShowHint()
        {
            if (string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(header))
            {
                Background = new VisualBrush(new TextBlock { Text = header, Foreground = Brushes.Gray, Margin = new Thickness(3, 0, 0, 0) }) { AlignmentX = AlignmentX.Left, Stretch = Stretch.None };
            }
            else
            {
                ClearValue(BackgroundProperty);
            }
        }
    }
}
