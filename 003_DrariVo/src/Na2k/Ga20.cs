using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Na2k
{
    public class Ga20 : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style style = new Style();

            style.TargetType = typeof(ListViewItem);

            Setter setter = new Setter();
            setter.Property = ListViewItem.BackgroundProperty;
            ListView listView = ItemsControl.ItemsControlFromItemContainer(container) as ListView;
            var index = listView.ItemContainerGenerator.IndexFromContainer(container);
            bool flag = (index % 2 == 0);
            if (flag)
            {
                setter.Value = new SolidColorBrush(System.Windows.Media.Color.FromRgb(21, 23, 34));
            }
            else
            {
                setter.Value = new SolidColorBrush(System.Windows.Media.Color.FromRgb(27, 33, 43));
            }
            style.Setters.Add(setter);
            setter = null;
            return style;
        }
    }
}
