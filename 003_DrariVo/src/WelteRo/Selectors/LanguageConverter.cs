/*
 * Gives each ListView row a fresh ListViewItem style whose background alternates by the row's
 * position. SelectStyle finds the owning ListView from the container, asks its generator for the
 * container's index, and picks one of two dark RGB brushes by index parity.
 */
using System.Windows.Controls;
using System.Windows;

namespace WelteRo.Selectors
{
    public class LanguageConverter : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style style = new Style();
            style.TargetType = typeof(System.Windows.Controls.ListViewItem);

            bool isAlternate;
            Setter backgroundSetter = new Setter();
            backgroundSetter.Property = System.Windows.Controls.ListViewItem.BackgroundProperty;
            //This is the listview
            System.Windows.Controls.ListView parent = ItemsControl.ItemsControlFromItemContainer(container) as System.Windows.Controls.ListView;
            //This is an index of the item in the listview
            int idx = parent.ItemContainerGenerator.IndexFromContainer(container);
            //Set the background color by the index's "oddness"
            isAlternate = idx % 2 == 0;


            // Even indices, starting with the first row at 0, take the (21, 23, 34) brush; odd
            // ones take (27, 33, 43).
            if (isAlternate == true)
            {
                backgroundSetter.Value = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(21, 23, 34));
            }
            else
            {
                backgroundSetter.Value = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(27, 33, 43));
            }

            style.Setters.Add(backgroundSetter);

            return style;
        }
    }
}
