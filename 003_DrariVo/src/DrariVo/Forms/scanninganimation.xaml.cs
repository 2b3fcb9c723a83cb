/*
 * A user control that slides MovingRect back and forth across its own width once it becomes
 * visible. Becoming visible queues StartAnimation at Loaded priority, so layout has run and
 * ActualWidth is known by then. The isAnimationStarted flag keeps the animation from being started
 * twice. Errors are passed to U62d.YVq, labelled with the method name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DrariVo.Forms
{
    public partial class ScanningAnimation : UserControl
    {
        private bool isAnimationStarted;

        public ScanningAnimation()
        {
            oSwT.HSwG.mSjp();

            isAnimationStarted = false;
            try
            {
                this.InitializeComponent();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.ScanningAnimation_IsVisibleChanged);
            }
            catch (Exception e)
            {
                i6kl.MainWindow.h6CL.U62d.YVq("ScanningAnimation(): ", e);
            }
        }

        private void ScanningAnimation_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the first show with a nonzero width starts the animation. Later visibility
                // changes do nothing because the flag stays set.
                if (this.IsVisible && !isAnimationStarted)
                {
                    this.Dispatcher.BeginInvoke(new Action(this.StartAnimation), System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.YVq("ScanningAnimation | ScanningAnimation_IsVisibleChanged(): ", ex);
            }
        }

        private void StartAnimation()
        {
            try
            {
                // A zero width means layout has not sized the control yet. Returning without
                // setting the flag lets a later visibility change try again.
                if (this.ActualWidth == 0)
                {
                    return;
                }
                isAnimationStarted = true;
                // Example: an ActualWidth of 400 and a MovingRect width of 50 move X from 0 to 350
                // over 1.5 s and back, repeating forever, which keeps the rectangle inside the
                // control.
                DoubleAnimation animation = new DoubleAnimation()
                {
                    From = 0,
                    To = this.ActualWidth - this.MovingRect.Width,
                    Duration = TimeSpan.FromSeconds(1.5),
                    AutoReverse = true,
                    RepeatBehavior = RepeatBehavior.Forever
                };
                this.TT.BeginAnimation(TranslateTransform.XProperty, animation);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.YVq("ScanningAnimation | StartAnimation(): ", ex);
            }
        }

        static ScanningAnimation()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
