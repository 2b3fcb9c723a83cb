/*
 * Defines a pie chart slice as a key, decimal amount and brush, plus a plain collection type for
 * holding those slices.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelteRo.UserControls
{
    public class PieChartDataItem
    {

        public string Key { get; set; }
        public decimal Value { get; set; }
        public System.Windows.Media.Brush Color { get; set; }
    }

    //Collection of Pie Chart Data Items
    public class PieChartDataCollection : System.Collections.ObjectModel.Collection<PieChartDataItem>
    { }

}
