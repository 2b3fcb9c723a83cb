/*
 * A Canvas that moves its children on every rendered frame so that they drift away from the canvas
 * edges and from overlapping siblings. On each CompositionTarget.Rendering call it advances a
 * SimulationClock. Then, for each logical child, it damps the stored velocity by Drag, adds the
 * edge and sibling forces, saves the velocity in _dragVectors and shifts the child by velocity
 * times elapsed seconds. Movement goes into a TranslateTransform on RenderTransform, so
 * Canvas.Left and Canvas.Top stay unchanged. Children are moved in turn, so later children see the
 * new positions of earlier ones within the same frame.
 */
namespace DrariVo.Effects
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using DrariVo.Timing;

    using Microsoft.Win32;

    using System.Windows.Threading;
    using Math = System.Math;

    public class RepulsionCanvas : Canvas
    {

        public RepulsionCanvas()
        {
            this._dragVectors = new Dictionary<UIElement, System.Windows.Vector>();
            this.Force = 1000;
            this.MinDistance = 200;
            this.Drag = 0.90;

            // When the host process is named "devenv", no handlers are attached at all, so no
            // animation runs there.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                CompositionTarget.Rendering += this.HandleCompositionTargetRendering;
                // Removing the handler before adding it keeps it from being subscribed twice,
                // since the constructor has already added it. Updating the clock resets
                // LastUpdate, so the first frame after loading does not get the whole time since
                // construction as its delta.
                this.Loaded += (s, e) =>
                {
                    CompositionTarget.Rendering -= this.HandleCompositionTargetRendering;
                    this._clock.Update();
                    CompositionTarget.Rendering += this.HandleCompositionTargetRendering;
                };
                this.Unloaded += (s, e) => CompositionTarget.Rendering -= this.HandleCompositionTargetRendering;
            }
            // The handlers read _clock only when the dispatcher raises Loaded or Rendering, and
            // that happens after the constructor has returned.
            this._clock = new SimulationClock();
        }

        private readonly SimulationClock _clock;
        /// <summary>
        /// Per-child velocity in pixels per second, carried from one frame to the next; a child
        /// with no entry starts at rest.
        /// </summary>
        private readonly Dictionary<UIElement, Vector> _dragVectors;

        private void HandleCompositionTargetRendering(object sender, EventArgs e)
        {
          
            this._clock.Update();
            foreach (UIElement child in LogicalTreeHelper.GetChildren(this))
            {
                Vector dragVector;
                if (!this._dragVectors.ContainsKey(child))
                {
                    dragVector = new Vector(0, 0);
                }
                else
                {
                    dragVector = this._dragVectors[child];
                }

                // The damping is per frame, not per second: with Drag 0.90, a speed of 100 becomes
                // 90 on the next frame whatever the frame time.
                dragVector = dragVector*this.Drag;

                Point childTopLeft = this.GetTopLeft(child);
                Rect childRect = new Rect(childTopLeft, child.RenderSize);


                Vector accumlatedForceVector = new Vector(0, 0);

                // Each edge pushes inward by Force over the distance to it, with the distance
                // clamped to at least 1. With Force 1000, a child 10 px from the left gets +100,
                // and one with its right side 500 px from the right edge gets -2. A child past an
                // edge gets the full 1000 back inward.
                accumlatedForceVector.X += this.Force/Math.Max(1.0, childRect.Left);
                accumlatedForceVector.X -= this.Force/Math.Max(1.0, this.RenderSize.Width - childRect.Right);
                accumlatedForceVector.Y += this.Force/Math.Max(1.0, childRect.Top);
                accumlatedForceVector.Y -= this.Force/Math.Max(1.0, this.RenderSize.Height - childRect.Bottom);

                foreach (UIElement otherChild in LogicalTreeHelper.GetChildren(this))
                {
                    if (otherChild == child)
                        continue;

                    Point otherChildTopLeft = this.GetTopLeft(otherChild);
                    Rect otherChildRect = new Rect(otherChildTopLeft, otherChild.RenderSize);


                    // Rects with coincident centres have a zero difference between them, and
                    // normalizing it would give NaN.
                    if (this.FindCenter(otherChildRect) == this.FindCenter(childRect))
                        continue;

                    // Pairs where both rects have zero size are skipped.
                    if (otherChildRect.Width == 0 && otherChildRect.Height == 0 && childRect.Width == 0 && childRect.Height == 0)
                        continue;

                    Vector sideBySide = this.CalculateRectSeperationVector(childRect, otherChildRect);

                    // Touching edges count as intersecting, so only strictly separate rects get
                    // the zero vector here.
                    if (!this.DoesIntersect(childRect, otherChildRect))
                        sideBySide = new Vector(0, 0);

                    double distance = sideBySide.Length;
                    // Any length below 1 takes this branch, including the zero vector from
                    // non-touching rects. The distance then becomes 1 and the direction runs from
                    // the other centre to this one, so with MinDistance 200 the push has size 200.
                    if (distance < 1)
                    {
                        distance = 1;
                        Point p1 = this.FindCenter(childRect);
                        Point p2 = this.FindCenter(otherChildRect);

                        sideBySide = p1 - p2;
                    }
                    // With MinDistance 200, a separation of length 50 gives a multiple of 4.
                    double powerMultiple = this.MinDistance/distance;

                    // Never zero here, because coincident centres were skipped above.
                    sideBySide.Normalize();
                    accumlatedForceVector += sideBySide*powerMultiple;
                }

               
                // The force is added to the velocity once per frame without scaling by the time
                // delta.
                dragVector = dragVector + accumlatedForceVector;


                // The velocity is stored before the move, so the next frame damps this value. The
                // position then advances by velocity times seconds: (100,0) over 0.016 s moves 1.6
                // px right.
                this._dragVectors[child] = dragVector;

                // Update child position
                this.SetTopLeft(child, childTopLeft + this._clock.TimeDelta*dragVector);
            }
        }



        /// <summary>
        /// All comparisons are strict, so rects that only share an edge still count as
        /// intersecting.
        /// </summary>
        private bool DoesIntersect(Rect r1, Rect r2)
        {
            if (r1.Bottom < r2.Top)
                return false;

            if (r1.Top > r2.Bottom)
                return false;

            if (r1.Right < r2.Left)
                return false;

            if (r1.Left > r2.Right)
                return false;

            return true;
        }

        /// <summary>
        /// Finds where the ray from center along direction leaves rect. It intersects the ray with
        /// the lines of all four sides, uses the signs of direction to keep one horizontal and one
        /// vertical candidate, and returns the nearer one. For rect (0,0,100,50), center (50,25)
        /// and direction (1,1) normalized, the bottom point (75,50) has squared distance 1250 and
        /// the right point (100,75) has 5000, so (75,50) is returned. A zero direction component
        /// sends that side's candidate to infinity, so the other side wins.
        /// </summary>
        private Point CalculatePoint(Rect rect, Point center, Vector direction)
        {
            double horizIntersectDistanceTop = center.X + direction.X*(rect.Top - center.Y)/direction.Y;
            double horizIntersectDistanceBottom = center.X + direction.X*(rect.Bottom - center.Y)/direction.Y;

            double vertIntersectDistanceLeft = center.Y + direction.Y*(rect.Left - center.X)/direction.X;
            double vertIntersectDistanceRight = center.Y + direction.Y*(rect.Right - center.X)/direction.X;

            Point topPoint = new Point(horizIntersectDistanceTop, rect.Top);
            Point bottomPoint = new Point(horizIntersectDistanceBottom, rect.Bottom);
            Point leftPoint = new Point(rect.Left, vertIntersectDistanceLeft);
            Point rightPoint = new Point(rect.Right, vertIntersectDistanceRight);

            Vector hVecTop = center - topPoint;
            Vector hVecBottom = center - bottomPoint;
            Vector vVecLeft = center - leftPoint;
            Vector vVecRight = center - rightPoint;

            if (direction.Y < 0)
            {
                if (direction.X < 0)
                {
                    if (hVecTop.LengthSquared < vVecLeft.LengthSquared)
                        return topPoint;
                    return leftPoint;
                }

                if (hVecTop.LengthSquared < vVecRight.LengthSquared)
                    return topPoint;
                return rightPoint;
            }

            if (direction.X < 0)
            {
                if (hVecBottom.LengthSquared < vVecLeft.LengthSquared)
                    return bottomPoint;
                return leftPoint;
            }

            if (hVecBottom.LengthSquared < vVecRight.LengthSquared)
                return bottomPoint;
            return rightPoint;
        }

        /// <summary>
        /// Joins the point where r1's centre line leaves r1 toward r2 with the point where it
        /// leaves r2 toward r1. For r1 (0,0,100,100) and r2 (80,0,100,100), the points are (100,50)
        /// and (80,50), giving length 20, the overlap width.
        /// </summary>
        private Vector CalculateRectSeperationVector(Rect r1, Rect r2)
        {
            Point r1Center = this.FindCenter(r1);
            Point r2Center = this.FindCenter(r2);

            Vector dir = r1Center - r2Center;
            dir.Normalize();

            Point intersectionPoint1 = this.CalculatePoint(r1, r1Center, -dir);
            Point intersectionPoint2 = this.CalculatePoint(r2, r2Center, dir);

            Vector resultVector = intersectionPoint1 - intersectionPoint2;

            return resultVector;
        }

        private Point GetPositionInTopLeft(UIElement item)
        {
            // Any other kind of RenderTransform, such as a rotation, is replaced by a fresh
            // translation at (0,0), and that loses the earlier transform.
            TranslateTransform transform = item.RenderTransform as TranslateTransform;

            if (transform == null)
            {
                transform = new TranslateTransform(0, 0);
                item.RenderTransform = transform;
            }

            return new Point(transform.X, transform.Y);
        }

        private void SetPositionInTopLeft(UIElement item, Point position)
        {
            TranslateTransform transform = item.RenderTransform as TranslateTransform;

            if (transform == null)
            {
                transform = new TranslateTransform(0, 0);
                item.RenderTransform = transform;
            }

            transform.X = position.X;
            transform.Y = position.Y;
        }

        /// <summary>
        /// Position is Canvas.Left and Canvas.Top plus the translation offset. Children need both
        /// set, because their default is NaN, which makes the result NaN.
        /// </summary>
        private Point GetTopLeft(UIElement element)
        {
            Point p1 = this.GetPositionInTopLeft(element);
            Point p2 = new Point(GetLeft(element) + p1.X, GetTop(element) + p1.Y);
            return p2;
        }

        /// <summary>
        /// The inverse of GetTopLeft: only the part beyond the attached position goes into the
        /// transform. For example, Left 100 and a target X of 130 store 30.
        /// </summary>
        private void SetTopLeft(UIElement element, Point pos)
        {
            Vector topLeftVector = new Vector(GetLeft(element), GetTop(element));
            Point inTopLeft = pos - topLeftVector;
            this.SetPositionInTopLeft(element, inTopLeft);
        }

        private Point FindCenter(Rect rect)
        {
            return new Point((rect.Left + rect.Right)/2, (rect.Top + rect.Bottom)/2);
        }

        #region Properties
        /// <summary>
        /// Defaults are set in the constructor: Force 1000 scales the edge push, MinDistance 200
        /// scales the sibling push, and Drag 0.90 is the per-frame velocity multiplier.
        /// </summary>
        public double Force {get; set;}

        public double MinDistance { get; set; }

        public double Drag { get; set; }
        #endregion
    }
}
