/*
 * Cancels the monitor's DPI scaling for its child, so the content keeps its pixel size at 96 DPI.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;

namespace DrariVo.Controls
{
	public class DpiDecorator : Decorator
	{
		public DpiDecorator()
		{
			base.Loaded += this.OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// PresentationSource is only available once the element is connected to a window, so
			// this runs on Loaded rather than in the constructor.
			Matrix transformToDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
			// At 150% scaling M11 and M22 are 1.5, so the content is scaled by about 0.667.
			ScaleTransform scaleTransform = new ScaleTransform(1.0 / transformToDevice.M11, 1.0 / transformToDevice.M22);
			if (scaleTransform.CanFreeze)
			{
				scaleTransform.Freeze();
			}
			this.LayoutTransform = scaleTransform;
		}
	}
}
