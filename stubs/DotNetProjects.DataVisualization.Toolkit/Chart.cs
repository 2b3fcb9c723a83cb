// Stand-in for the outside library WPF Toolkit data visualization (the charting controls), which no
// registry serves. The program places one Chart in a view (UcDiskAnalyzer.xaml) and gives it no
// series, so the chart is an empty control with the border its view sets.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
    }
}
