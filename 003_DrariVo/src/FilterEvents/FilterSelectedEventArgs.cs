/*
 * Carries the text of a selected filter on a routed event, along with its own settable IsHandled
 * flag, which is separate from the base Handled property.
 */
namespace FilterEvents
{
    using System.Windows;
    /// <summary>
    /// 过滤器选择事件参数
    /// </summary>
    public class FilterSelectedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// This is null after the parameterless constructor and an empty string when the
        /// two-argument constructor is used.
        /// </summary>
        public string FilterText { get; private set; }
        /// <summary>
        /// 是否已处理
        /// </summary>
        public bool IsHandled { get; set; }
        /// <summary>
        /// 过滤器选择事件参数
        /// </summary>
        public FilterSelectedEventArgs()
        {
            this.FilterText = null;
            this.IsHandled = false;
        }
        /// <summary>
        /// 过滤器选择事件参数
        /// </summary>
        public FilterSelectedEventArgs(RoutedEvent routedEvent, object source)
            : this(routedEvent, source, string.Empty)
        {
        }
        /// <summary>
        /// 过滤器选择事件参数
        /// </summary>
        public FilterSelectedEventArgs(RoutedEvent routedEvent, object source, string filterText)
            : base(routedEvent, source)
        {
            // IsHandled is not assigned on this path, so it keeps its default of false.
            this.FilterText = filterText;
        }
    }
}
