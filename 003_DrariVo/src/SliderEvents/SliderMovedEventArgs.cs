/*
 * Carries the direction a slider moved on a routed event, using DirectionEnum.Default when no
 * direction is supplied.
 */
namespace SliderEvents
{
    using WelteRo.CustomizedControl;
    using System.Windows;
    /// <summary>
    /// 滑块移动事件参数
    /// </summary>
    public class SliderMovedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// This is set only by the constructors; the parameterless and two-argument forms both
        /// leave it at DirectionEnum.Default.
        /// </summary>
        public DirectionEnum Direction { get; private set; }
        /// <summary>
        /// 初始化滑块移动事件参数
        /// </summary>
        public SliderMovedEventArgs()
        {
            this.Direction = DirectionEnum.Default;
        }

        /// <summary>
        /// 初始化滑块移动事件参数
        /// </summary>
        public SliderMovedEventArgs(RoutedEvent routedEvent, object source)
            : this(routedEvent, source, DirectionEnum.Default)
        {
        }

        /// <summary>
        /// 初始化滑块移动事件参数
        /// </summary>
        public SliderMovedEventArgs(RoutedEvent routedEvent, object source, DirectionEnum direction)
            : base(routedEvent, source)
        {
            this.Direction = direction;
        }
    }
}
