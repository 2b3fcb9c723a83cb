// Stand-in for the outside library WPF Toolkit (Microsoft.Windows.Controls), which no registry
// serves. WPF 4 holds the same controls, so each type here hands on to its WPF counterpart; the grid
// makes rows, and the rows make cells, of these types, so that the program's searches of the visual
// tree for them find what they look for.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls.Primitives")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.DataGrid
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridRow();
        }
    }

    /// <summary>A row whose cells are shown by this library's cells presenter.</summary>
    public class DataGridRow : System.Windows.Controls.DataGridRow
    {
        private static readonly ControlTemplate RowTemplate = (ControlTemplate)XamlReader.Parse(
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'" +
            " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" +
            " xmlns:p='clr-namespace:Microsoft.Windows.Controls.Primitives;assembly=WPFToolkit'" +
            " TargetType='DataGridRow'>" +
            "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}'" +
            " BorderThickness='{TemplateBinding BorderThickness}' SnapsToDevicePixels='True'>" +
            "<DockPanel>" +
            "<DataGridRowHeader DockPanel.Dock='Left' Visibility='{Binding HeadersVisibility," +
            " RelativeSource={RelativeSource AncestorType=DataGrid}," +
            " Converter={x:Static DataGrid.HeadersVisibilityConverter}," +
            " ConverterParameter={x:Static DataGridHeadersVisibility.Row}}' />" +
            "<p:DataGridCellsPresenter ItemsPanel='{TemplateBinding ItemsPanel}' />" +
            "</DockPanel></Border></ControlTemplate>");

        public DataGridRow()
        {
            Template = RowTemplate;
        }
    }

    public class DataGridCell : System.Windows.Controls.DataGridCell
    {
    }

    /// <summary>A selected cell, read for its row's item.</summary>
    public struct DataGridCellInfo
    {
        private readonly System.Windows.Controls.DataGridCellInfo info;

        public DataGridCellInfo(System.Windows.Controls.DataGridCellInfo info)
        {
            this.info = info;
        }

        public object Item => info.Item;

        public static implicit operator DataGridCellInfo(System.Windows.Controls.DataGridCellInfo info)
        {
            return new DataGridCellInfo(info);
        }
    }

    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
    }

    public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn
    {
    }

    public class Calendar : System.Windows.Controls.Calendar
    {
    }
}

namespace Microsoft.Windows.Controls.Primitives
{
    /// <summary>Shows a row's cells, made as this library's cells.</summary>
    public class DataGridCellsPresenter : System.Windows.Controls.Primitives.DataGridCellsPresenter
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridCell();
        }
    }
}
