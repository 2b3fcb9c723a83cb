using System;
using System.Linq;
using System.Windows;

namespace WPF.ExtToggleButton
{
    /// <summary>
    /// Provides an attached property to manage the IsChecked state of ExtToggleButton-controls.
    /// </summary>
    public class TriStateProperty : DependencyObject
    {
        /// <summary>
        /// DependencyProperty for providing a state value for TriStateControl controls.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.RegisterAttached(
            "IsChecked", typeof(bool?), typeof(TriStateProperty), new PropertyMetadata(false, OnIsCheckedChanged));

        /// <summary>
        /// Attached property changed callback for the IsChecked property.
        /// </summary>
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Change the IsChecked states of all children, if the dependency object supports a Children property.
                var children = d as bPLI.BPLU<object>;
                // A definite value is copied to every item from UEXG(); null is never pushed down.
                if (children != null && ((bool?)e.NewValue).HasValue)
                {
                    foreach (var child in children.UEXG())
                    {
                        SetIsChecked((DependencyObject)child, (bool?)e.NewValue);
                    }
                }

                // Change the IsChecked state of the parent, regardless of whether the parent supports multiple children.
                if (d != null)
                {
                    var parentControl = d.GetValue(ParentProperty) as bPLI.BPLU<object>;
                    var parent = d.GetValue(ParentProperty) as DependencyObject;
                    // Counts only siblings that are definitely true or false; null items and
                    // non-DependencyObject items count as neither. If ParentProperty is not a
                    // bPLI.BPLU<object>, both counts are 0.
                    int trueChildCount = parentControl?.UEXG()?.Where(x => GetIsChecked(x as DependencyObject) == true).Count() ?? 0;
                    int falseChildCount = parentControl?.UEXG()?.Where(x => GetIsChecked(x as DependencyObject) == false).Count() ?? 0;
                    // Mixed gives null, only true gives true, and everything else, including no
                    // counted siblings, gives false. A definite parent value is then pushed back
                    // down, and WPF runs no callback when a value is unchanged, which ends the
                    // recursion.
                    if (trueChildCount > 0 && falseChildCount > 0)
                    {
                        SetIsChecked(parent, null);
                    }
                    else if (trueChildCount > 0)
                    {
                        SetIsChecked(parent, true);
                    }
                    else
                    {
                        SetIsChecked(parent, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the IsChecked value of a parent dependencyobject.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetIsChecked(DependencyObject obj, bool? value)
        {
            // A null object is ignored.
            if (obj != null)
            {
                obj.SetValue(IsCheckedProperty, value);
            }
        }

        /// <summary>
        /// Gets the IsChecked value of a dependencyobject.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool? GetIsChecked(DependencyObject obj)
        {
            // A null object reads as null, not as the default false.
            var isChecked = obj == null ? null : (bool?)obj.GetValue(IsCheckedProperty);
            return isChecked;
        }

        public static readonly DependencyProperty ParentProperty = DependencyProperty.RegisterAttached(
            "Parent", typeof(object), typeof(TriStateProperty));

        public static void SetParent(DependencyObject obj, object value)
        {
            obj?.SetValue(ParentProperty, value);
        }

        public static object GetParent(DependencyObject obj)
        {
            var Parent = obj == null ? null : obj.GetValue(ParentProperty);
            return Parent;
        }
    }
}
