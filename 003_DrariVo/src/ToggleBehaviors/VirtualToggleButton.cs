/*
 * Attached properties that let any input element behave like a toggle button. Setting
 * IsVirtualToggleButton to true subscribes static mouse and key handlers; setting it false removes
 * them. Those handlers cycle IsChecked through UpdateIsChecked. The IsChecked change callback then
 * raises the standard ToggleButton Checked, Unchecked or Indeterminate routed event on the
 * element. IsThreeState decides whether the cycle passes through null.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ToggleBehaviors
{
    public static class VirtualToggleButton
    {

        public static bool? GetIsChecked(DependencyObject element)
        {
            bool? isChecked = (bool?)element.GetValue(IsCheckedProperty);
            return isChecked;
        }
        public static void SetIsChecked(DependencyObject element, bool? value)
        {
            element.SetValue(IsCheckedProperty, value);
        }
        /// <summary>
        /// The default is false, two-way binding is the default, and the value is journaled. WPF
        /// calls the callback only when the value actually changes. It raises Checked for true,
        /// Unchecked for false and Indeterminate for null, and only for UIElement targets.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.RegisterAttached("IsChecked", typeof(bool?), typeof(VirtualToggleButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal, (d, e) =>
            {
                bool checkedValue = true;

                if (d is UIElement element)
                {
                    bool? newValue = (bool?)e.NewValue;

                    if (newValue == checkedValue)
                    {
                        RaiseCheckedEvent(element);
                    }
                    else if (newValue != default(bool?))
                    {
                        RaiseUncheckedEvent(element);
                    }
                    else
                        RaiseIndeterminateEvent(element);
                }
            }));
        public static readonly DependencyProperty IsThreeStateProperty = DependencyProperty.RegisterAttached("IsThreeState", typeof(bool), typeof(VirtualToggleButton), new FrameworkPropertyMetadata(false));
        public static bool GetIsThreeState(DependencyObject element)
        {
            return (bool)element.GetValue(IsThreeStateProperty);
        }
        public static void SetIsThreeState(DependencyObject element, bool value)
        {
            element.SetValue(IsThreeStateProperty, value);
        }
        /// <summary>
        /// The callback fires only on a real change, so setting true twice does not subscribe the
        /// handlers twice. It only acts on IInputElement targets.
        /// </summary>
        public static readonly DependencyProperty IsVirtualToggleButtonProperty = DependencyProperty.RegisterAttached("IsVirtualToggleButton", typeof(bool), typeof(VirtualToggleButton),
            new FrameworkPropertyMetadata(false, (d, e) =>
            {
                if (d is IInputElement element)
                {
                    // Must use strong references because we are managing handler ourself with AttachedProperty
                    if ((bool)e.NewValue)
                    {
                        element.MouseLeftButtonDown += OnMouseLeftButtonDown;
                        element.KeyDown += OnKeyDown;
                    }
                    else
                    {
                        element.MouseLeftButtonDown -= OnMouseLeftButtonDown;
                        element.KeyDown -= OnKeyDown;
                    }
                }
            }));
        public static bool GetIsVirtualToggleButton(DependencyObject element)
        {
            return (bool)element.GetValue(IsVirtualToggleButtonProperty);
        }
        public static void SetIsVirtualToggleButton(DependencyObject element, bool value)
        {
            element.SetValue(IsVirtualToggleButtonProperty, value);
        }
        /// <summary>
        /// Returns the raised args, or null when there is no element. RaiseUncheckedEvent and RaiseIndeterminateEvent follow the same
        /// rule.
        /// </summary>
        internal static RoutedEventArgs RaiseCheckedEvent(UIElement element)
        {
            RoutedEventArgs args;

            if (element != null)
            {
                args = new RoutedEventArgs();
                args.RoutedEvent = ToggleButton.CheckedEvent;

                RaiseEvent(element, args);
                return args;
            }

            else
                return null;
        }
        internal static RoutedEventArgs RaiseUncheckedEvent(UIElement element)
        {
            RoutedEventArgs args;

            if (element != null)
            {
                args = new RoutedEventArgs();
                args.RoutedEvent = ToggleButton.UncheckedEvent;

                RaiseEvent(element, args);
                return args;
            }

            else
                return null;
        }
        internal static RoutedEventArgs RaiseIndeterminateEvent(UIElement element)
        {
            RoutedEventArgs args;

            if (element != null)
            {
                args = new RoutedEventArgs();
                args.RoutedEvent = ToggleButton.IndeterminateEvent;

                RaiseEvent(element, args);
                return args;
            }
            else
                return null;
        }
        /// <summary>
        /// Toggles on press rather than release, and marks the event handled so it stops routing
        /// past this element.
        /// </summary>
        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            UpdateIsChecked(sender as DependencyObject);
        }

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only acts when the key event started on the element itself, not on a child inside
            // it.
            if (e.OriginalSource == sender)
            {
                // Space toggles unless Alt is held. Return toggles only when
                // KeyboardNavigation.AcceptsReturn is true on the element.
                if (e.Key == Key.Space && ((Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt))
                {
                    UpdateIsChecked(sender as DependencyObject);
                    e.Handled = true;
                }
                else if (e.Key == Key.Return && (bool)(sender as DependencyObject).GetValue(KeyboardNavigation.AcceptsReturnProperty))
                {
                    UpdateIsChecked(sender as DependencyObject);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// default(bool?) is null. With IsThreeState on, the cycle is false → true → null → false.
        /// With it off, the cycle is false → true → false. A null value always moves to false,
        /// because null != null is false.
        /// </summary>
        private static void UpdateIsChecked(DependencyObject element)
        {
            bool checkedValue = true;

            if (GetIsChecked(element) == checkedValue)
            {
                SetIsChecked(element, GetIsThreeState(element) ? (bool?)null : false);
            }
            else
                SetIsChecked(element, GetIsChecked(element) != default(bool?));
        }
        /// <summary>
        /// Routes the event through whichever RaiseEvent the target supports. Targets that are
        /// neither UIElement nor ContentElement are ignored.
        /// </summary>
        private static void RaiseEvent(DependencyObject target, RoutedEventArgs args)
        {
            if (target is UIElement)
                (target as UIElement).RaiseEvent(args);

            else if (target is ContentElement)
                (target as ContentElement).RaiseEvent(args);
        }
    }
}
