using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace StyleSelectors
{
    /// <summary>
    /// Selects the style for an item in a ListView based on its index and the container it belongs to.
    /// </summary>
    public class ListViewItemStyleSelector : StyleSelector
    {
        /// <summary>
        /// Selects the style for an item in a ListView based on its index and the container it belongs to.
        /// </summary>
        /// <param name="item">The item for which the style needs to be selected.</param>
        /// <param name="container">The container that contains the item.</param>
        /// <returns>The selected style for the item.</returns>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            // A new Style is built on every call, so stripes are fixed when the style is chosen;
            // rows that move after insertion or removal keep their old colour until the selector
            // runs again.
            Style style = new Style();
            style.TargetType = typeof(ListViewItem);

            Setter setter = new Setter();
            setter.Property = Control.BackgroundProperty;
            // Assumes the container belongs to a ListView; for any other host the cast gives null
            // and the next line throws.
            ListView listView = ItemsControl.ItemsControlFromItemContainer(container) as ListView;
            // Index is the row's position in the generator, so stripes follow row order, not the
            // item's identity.
            int index = listView.ItemContainerGenerator.IndexFromContainer(container);
            // Even rows, starting at row 0, get the darker colour and odd rows the lighter one.
            // Row 0 is 21,23,34 and row 1 is 27,33,43.
            if ((index % 2) == 0)
            {
                setter.Value = new SolidColorBrush(Color.FromRgb(21, 23, 34));
            }
            else
            {
                setter.Value = new SolidColorBrush(Color.FromRgb(27, 33, 43));
            }
            style.Setters.Add(setter);
            setter = null;
            return style;
        }
    }
}
