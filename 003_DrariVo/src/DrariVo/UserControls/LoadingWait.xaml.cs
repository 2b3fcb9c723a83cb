using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using hPGs;
using ieA;


namespace DrariVo.UserControls
{
    /// <summary>
    /// Class LoadingWait
    /// </summary>
    public partial class LoadingWait
    {
        #region General event definitions
        public yet logger = new yet();
        /// <summary>
        /// The timer stays null if InitializeComponent throws before it is created. Start and Stop
        /// assume it exists.
        /// </summary>
        private readonly DispatcherTimer spinTimer;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingWait"/> class.
        /// </summary>
        public LoadingWait()
        {
            try
            {
                InitializeComponent();

                // ContextIdle ticks run only after input and layout work, so the spinner gives way
                // to a busy UI thread. Binding the timer to this control's Dispatcher keeps each
                // tick on the thread that owns SpinnerRotation.
                spinTimer = new DispatcherTimer(
                                  DispatcherPriority.ContextIdle,
                                  Dispatcher);

                // Each tick is 75 ms and each step is 36°, so a full turn takes 10 ticks, or 750
                // ms.
                spinTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);

                tbMessage.Text = BPGj.LoadString("STR_MSG_CLEANING_PLEASEWAIT");

                LayoutRoot.ToolTip = BPGj.LoadString("STR_MSG_CLEANING_PLEASEWAIT");
            }
            catch(Exception generalException)
            {
                logger.gek("LoadingWait()",
                          generalException.Message);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts rotating the indicator.
        /// </summary>
        private void Start()
        {
            // Start must alternate with Stop. Each call adds one more handler, so two Starts in a
            // row would advance 72° per tick.
            spinTimer.Tick += OnTimerTick;

            spinTimer.Start();
        }

        /// <summary>
        /// Stops rotating the indicator.
        /// </summary>
        private void Stop()
        {
            // Stopping an idle timer and removing a handler that is not attached both do nothing.
            // So the Stop from Unloaded after a hide is harmless.
            spinTimer.Stop();

            spinTimer.Tick -= OnTimerTick;
        }

        /// <summary>
        /// Advances the rotation of the indicator by one step.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // The modulo keeps the angle in 0..359. For example, 324 + 36 = 360 becomes 0.
            SpinnerRotation.Angle = (SpinnerRotation.Angle + 36) % 360;
        }

        /// <summary>
        /// Places the dots on a circle when the canvas is loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
            // The nine dots sit 0.2π (36°) apart, starting at π. That is ten slots with one left
            // empty, and each 36° tick moves the pattern exactly one slot. Index 0 lands at (50,
            // 0), the top, and index 1 at about (20.6, 9.5).
            SetDot(C0, Math.PI, 0d, 0.2 * Math.PI);
            SetDot(C1, Math.PI, 1d, 0.2 * Math.PI);
            SetDot(C2, Math.PI, 2d, 0.2 * Math.PI);
            SetDot(C3, Math.PI, 3d, 0.2 * Math.PI);
            SetDot(C4, Math.PI, 4d, 0.2 * Math.PI);
            SetDot(C5, Math.PI, 5d, 0.2 * Math.PI);
            SetDot(C6, Math.PI, 6d, 0.2 * Math.PI);
            SetDot(C7, Math.PI, 7d, 0.2 * Math.PI);
            SetDot(C8, Math.PI, 8d, 0.2 * Math.PI);
        }

        /// <summary>
        /// Positions a dot on the circle.
        /// </summary>
        /// <param name="dot">The dot.</param>
        /// <param name="Start">The start.</param>
        /// <param name="Index">The index.</param>
        /// <param name="Distance">The distance.</param>
        private void SetDot(System.Windows.Shapes.Ellipse dot, double Start, double Index, double Distance)
        {
            // These values place the top-left corner of each 20×20 ellipse on a radius-50 circle
            // around (50,50). The dot centres therefore circle (60,60), the middle of the 120×120
            // canvas, which is also the RenderTransformOrigin the canvas rotates about.
            dot.SetValue(Canvas.LeftProperty, 50d + Math.Sin(Start + Index * Distance) * 50d);
            dot.SetValue(Canvas.TopProperty,  50d + Math.Cos(Start + Index * Distance) * 50d);
        }

        /// <summary>
        /// Stops the rotation when the canvas is unloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Canvas_Unloaded(object sender, RoutedEventArgs e)
        {
            // A started DispatcherTimer keeps ticking after the control leaves the tree, so it is
            // stopped here.
            Stop();
        }

        /// <summary>
        /// Starts or stops the rotation as the control is shown or hidden.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the boxed bool of IsVisible.
            if ((bool)e.NewValue)
            {
                Start();
            }
            else
            {
                Stop();
            }
        }
        #endregion
    }
}
