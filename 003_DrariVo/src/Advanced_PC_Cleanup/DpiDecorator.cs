/*
 * Cancels system display scaling for its child: on load it reads the device transform and applies
 * the inverse scale as a layout transform.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Advanced_PC_Cleanup
{
    public class DpiDecorator : Decorator
    {
        public DpiDecorator()
        {
            this.Loaded += new RoutedEventHandler(DpiDecorator_Loaded);
        }

        private void DpiDecorator_Loaded(object sender, RoutedEventArgs e)
        {
            Matrix transformToDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
            // M11 and M22 are the horizontal and vertical DPI factors. At 144 DPI both are 1.5,
            // giving a scale of about 0.667.
            ScaleTransform scaleTransform = new ScaleTransform(1d / transformToDevice.M11, 1d / transformToDevice.M22);
            if (scaleTransform.CanFreeze)
            {
                scaleTransform.Freeze();
            }
            this.LayoutTransform = scaleTransform;
        }
    }
}
