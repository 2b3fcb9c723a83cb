/*
 * Draws a short-lived ripple of concentric rings where the left mouse button was released over a
 * child element. A click creates a timer object and hooks a per-frame Rendering handler that
 * redraws the overlay. Each timer tick widens the band of rings outward and then trims it from the
 * inside, and the last trim drops the timer and unhooks Rendering. Ring count, spacing, thickness,
 * colour and duration are plain fields read at click and draw time.
 */
using System;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Animation;

namespace RippleEffects
{
    public class ClickRippleOverlay : WPNq.PPNv
    {
        /// <summary>
        /// Seconds handed to the timer object when a click starts a ripple, so a change affects
        /// only later clicks.
        /// </summary>
        double durationSeconds = 0.1;
        int ringCount = 5;
        double ringSpacing = 7;
        double ringThickness = 5;
        Color ringColor = Color.FromArgb(0x80, 0x80, 0x80, 0x80);
        APNS.SPN6 rippleTimer = null; Point clickPosition; int firstRing, lastRing;

        public TimeSpan GetDuration()
        {
            TimeSpan result;
            result = TimeSpan.FromSeconds(durationSeconds);
            return result;
        }
        public void SetDuration(TimeSpan Value)
        {
            durationSeconds = Value.TotalSeconds;
        }

        public int GetRingCount() { return ringCount; }
        public void SetRingCount(int Value) { ringCount = Value; }
        public double GetRingSpacing() { return ringSpacing; }
        public void SetRingSpacing(double Value) { ringSpacing = Value; }
        public double GetRingThickness() { return ringThickness; }
        public void SetRingThickness(double Value) { ringThickness = Value; }
        public Color GetRingColor() { return ringColor; }
        public void SetRingColor(Color Value) { ringColor = Value; }

        protected override void OnAttachChild(UIElement child)
        {
            child.PreviewMouseLeftButtonUp += OnChildMouseUp;
        }

        protected override void OnDetachChild(UIElement child)
        {
            // Detaching also stops any running ripple, so no Rendering handler outlives the child.
            CompositionTarget.Rendering -= OnRendering;
            child.PreviewMouseLeftButtonUp -= OnChildMouseUp;
            rippleTimer = null;
        }

        void OnChildMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            // A click while a ripple is running first drops the old timer and its Rendering
            // hookup, so the handler is never subscribed twice and the new ripple starts with no
            // rings.
            if (rippleTimer != null)
            {
                rippleTimer.sPNA(OnRippleTick);
                rippleTimer = null;
                CompositionTarget.Rendering -= OnRendering;
            }
            CompositionTarget.Rendering += OnRendering;
            rippleTimer = new APNS.SPN6();
            rippleTimer.qPNx(durationSeconds);
            rippleTimer.BPNt(OnRippleTick);
            lastRing = 0;
            firstRing = 0;
            clickPosition = args.GetPosition(this);
        }

        void OnRendering(object sender, EventArgs args)
        {
            if (rippleTimer != null)
            {
                rippleTimer.EPNL();
                InvalidateVisual();
            }
        }

        void OnRippleTick(object sender, EventArgs args)
        {
            // With 5 rings, ticks 1 to 5 raise lastRing to 5 and ticks 6 to 10 raise firstRing,
            // and the tenth tick ends the ripple; a ring count of 0 ends it on the first tick.
            if (lastRing < GetRingCount()) lastRing++; else firstRing++;
            if (firstRing >= lastRing) { rippleTimer.sPNA(OnRippleTick); rippleTimer = null; CompositionTarget.Rendering -= OnRendering; }
        }

        protected override void OnOverlayRender(DrawingContext drawingContext)
        {
            if (rippleTimer != null)
            {
                for (int ring = firstRing; ring < lastRing; ring++)
                {
                    // Ring i is drawn at radius spacing × (i + 1), so the default spacing of 7
                    // gives 7, 14 and up to 35 for five rings, and raising firstRing removes the
                    // innermost rings first.
                    double radius = GetRingSpacing() * (ring + 1);
                    drawingContext.DrawEllipse(Brushes.Transparent, new Pen(new SolidColorBrush(GetRingColor()), GetRingThickness()), clickPosition, radius, radius);
                }
            }
        }
    }
}
