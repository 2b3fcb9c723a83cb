/*
 * A DrawingVisual that takes part in WPF hit testing only while IsHitTestVisible is true. Both
 * HitTestCore overrides, for point tests and for geometry tests, return null while the flag is
 * false, so the visual is passed over. Otherwise they defer to the base DrawingVisual test.
 */
namespace DrariVo.Drawing
{
    internal class HitTestableDrawingVisual : System.Windows.Media.DrawingVisual
    {

        internal bool IsHitTestVisible
        {
            get
            {
                return isHitTestVisible;
            }
            set
            {
                isHitTestVisible = value;
            }
        }
        /// <summary>
        /// Starts false, so a new instance ignores every hit test until the flag is set.
        /// </summary>
        private bool isHitTestVisible = false;
        protected override System.Windows.Media.GeometryHitTestResult HitTestCore(System.Windows.Media.GeometryHitTestParameters hitTestParameters)
        {
             
            if (IsHitTestVisible)
            {
                return base.HitTestCore(hitTestParameters);
            }
            else
            {
                return null;
            }
        }
        protected override System.Windows.Media.HitTestResult HitTestCore(System.Windows.Media.PointHitTestParameters hitTestParameters)
        {
             
            if (IsHitTestVisible)
            {
                return base.HitTestCore(hitTestParameters);
            }
            else
            {
                return null;
            }
        }
    }
}
