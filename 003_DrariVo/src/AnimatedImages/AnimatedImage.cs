namespace AnimatedImages
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    /// <summary>
    /// An Image that plays a System.Drawing Bitmap. Each time frame is turned into a BitmapSource
    /// up front, and the frames are shown in turn.
    /// </summary>
    public class AnimatedImage : global::System.Windows.Controls.Image
    {
        // Static constructor.
        static AnimatedImage()
        {
            // The default is null. Every value change runs the callback, which restarts the
            // animation.
            AnimatedBitmapProperty = DependencyProperty.Register("AnimatedBitmap",
                typeof(Bitmap), typeof(AnimatedImage),
                new FrameworkPropertyMetadata(null, AnimatedBitmapChangedCallback));

            // Bubbles up the element tree, so ancestors can handle it.
            AnimatedBitmapChangedEvent = EventManager.RegisterRoutedEvent("AnimatedBitmapChanged",
                RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Bitmap>),
                typeof(AnimatedImage));

            // Makes style lookup use a style keyed by this type rather than Image's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AnimatedImage), new FrameworkPropertyMetadata(typeof(AnimatedImage)));
        }

        public Bitmap AnimatedBitmap
        {
            get
            {
                var bitmap = (Bitmap)GetValue(AnimatedBitmapProperty);
                return bitmap;
            }
            set
            {
                // This must run before SetValue. StopAnimating reads AnimatedBitmap to
                // unsubscribe, so afterwards it would target the new bitmap.
                StopAnimating();
                SetValue(AnimatedBitmapProperty, value);
            }
        }

        /// <summary>
        /// Indicates whether the animation is running.
        /// </summary>
        public bool IsAnimating
        {
            get { return isAnimating; }
        }

        /// <summary>
        ///     Animated Bitmap static property.
        /// </summary>
        public static readonly DependencyProperty AnimatedBitmapProperty;

        /// <summary>
        /// Animated Bitmap static event.
        /// </summary>
        public static readonly RoutedEvent AnimatedBitmapChangedEvent;

        #region Event (Static) Callback Handlers

        /// <summary> 
        /// Change event callback. This event is raised anytime the AnimatedBitmap 
        /// on an AnimatedImage object changes.
        /// </summary> 
        private static void AnimatedBitmapChangedCallback(DependencyObject relativeDepObj,
            DependencyPropertyChangedEventArgs dependencyPropertyArgs)
        {
            // the relative dependency object 
            var animatedBitmap = (AnimatedImage)relativeDepObj;

            // start the animation
            animatedBitmap.StartAnimating();
            // Built after StartAnimating, so handlers see the new frames already in place.
            var args = new RoutedPropertyChangedEventArgs<Bitmap>(
                oldValue: (Bitmap)dependencyPropertyArgs.OldValue,
                newValue: (Bitmap)dependencyPropertyArgs.NewValue,
                routedEvent: AnimatedBitmapChangedEvent);

            animatedBitmap.OnAnimatedBitmapChanged(args);
        }

        public event RoutedPropertyChangedEventHandler<Bitmap> AnimatedBitmapChanged
        {
            add { AddHandler(AnimatedBitmapChangedEvent, value); }
            remove { RemoveHandler(AnimatedBitmapChangedEvent, value); }
        }

        protected virtual void OnAnimatedBitmapChanged(RoutedPropertyChangedEventArgs<Bitmap> args) => RaiseEvent(args);

        #endregion

        // list of image sources (one per frame in Animated Bitmap object)
        private BitmapSource[] imageSrcs = null;

        // the index of the source image we are currently manipulating
        private int sourceIndex = 0;
        
        // indicates whether or not animation has started for this image
        private bool isAnimating = false;

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private void StartAnimating()
        {
            if (AnimatedBitmap == null)
            {
                return;
            }

            // obtain the number of frames that the animated bitmap contains
            int frames = AnimatedBitmap.GetFrameCount(FrameDimension.Time);

            // Playback of a new bitmap always starts at frame 0.
            sourceIndex = 0;

            // if the animated bitmap contains one or more frames
            if (frames > 0)
            {
                // instantiate new array of image source objects
                imageSrcs = new BitmapSource[frames];

                // iterate through the animated bitmap frames
                for (int i = 0; i < frames; i++)
                {
                    // select the active frame for the animated bitmap
                    AnimatedBitmap.SelectActiveFrame(FrameDimension.Time, i);

                    // get the frame bitmap object
                    var frameBmp = new Bitmap(AnimatedBitmap);
                    // Makes the bitmap's default transparent colour fully transparent in this
                    // frame copy.
                    frameBmp.MakeTransparent();

                    var hBitmap = frameBmp.GetHbitmap();
                    imageSrcs[i] = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        bitmap: hBitmap,
                        palette: IntPtr.Zero, sourceRect: Int32Rect.Empty,
                        sizeOptions: BitmapSizeOptions.FromEmptyOptions());
                    DeleteObject(hBitmap);
                    frameBmp.Dispose();
                }

                AnimateBmp();
            }
        }

        /// <summary>
        /// Stops the animation.
        /// </summary>
        public void StopAnimating()
        {
            // Unsubscribe only if subscribed, so repeated calls do nothing.
            if (isAnimating)
            {
                // dissociate the animating event handler
                ImageAnimator.StopAnimate(AnimatedBitmap, OnFrameChanged);
                isAnimating = false;
            }
        }

        public void AnimateBmp()
        {
            // Keeps a single subscription, so each frame change queues only one update.
            if (!isAnimating)
            {
                ImageAnimator.Animate(AnimatedBitmap, OnFrameChanged);
                isAnimating = true;
            }
        }

        #region EventHandlers

        private delegate void FrameUpdatedEventHandler();

        /// <summary>
        /// This is the delegated event handler
        /// </summary>
        private void OnFrameChanged(object src, EventArgs e)
        {
            // ImageAnimator raises this off the UI thread. The update is therefore marshalled to
            // the dispatcher at Render priority before Source is touched.
            Dispatcher.BeginInvoke(DispatcherPriority.Render,
                new FrameUpdatedEventHandler(FrameUpdatedCallback));
        }

        /// <summary>
        /// shows the next frame of the bitmap
        /// </summary> 
        private void FrameUpdatedCallback()
        {
            // set the UI Frame Image with the frame image
            this.Source = imageSrcs[sourceIndex++];

            // continue looping thru the animation
            sourceIndex %= imageSrcs.Length;

            // begin getting the next frame
            ImageAnimator.UpdateFrames();
        }

        #endregion
    }
}
