/*
 * Shows a window that, once loaded, sits in the bottom-right corner of the work area, stays on top
 * and plays a slide animation.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace TrayOffer
{
	public partial class DiscountTrayNag : Window
	{
		public DiscountTrayNag()
		{
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Rect workArea = SystemParameters.WorkArea;
			// Example: work area 1920x1040 at the origin and window 300x150 give Top 889 and Left
			// 1619.
			base.Top = workArea.Height - base.Height + workArea.Top - 1.0;
			base.Left = workArea.Width - base.Width + workArea.Left - 1.0;
			base.Topmost = true;
			Storyboard storyboard = base.Resources["SlideNag"] as Storyboard;
			storyboard.Begin(this.TrayEventsNagSP);
		}
	}
}
