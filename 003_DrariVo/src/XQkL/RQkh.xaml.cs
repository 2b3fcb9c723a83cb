/*
 * Places the window in the bottom-right corner of the work area, keeps it on top, and starts the
 * ShowNagStoryboard resource on TrayEventsNagSP.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;
namespace XQkL {
/// <summary>
///     Interaction logic for RQkh.xaml
/// </summary>
public partial class RQkh: System.Windows.Window, System.Windows.Markup.IComponentConnector{
public RQkh(){
InitializeComponent();
}
private void Window_Loaded(object sender, RoutedEventArgs e){
Rect workArea = SystemParameters.WorkArea;
// Adding workArea.Top keeps the position correct when the work area does not start at zero.
Top = workArea.Height - Height + workArea.Top - 1d;
Left = workArea.Width - Width + workArea.Left - 1d;
Topmost = true;
Storyboard storyboard = Resources["ShowNagStoryboard"] as Storyboard;
storyboard.Begin(TrayEventsNagSP);
}
}
}
