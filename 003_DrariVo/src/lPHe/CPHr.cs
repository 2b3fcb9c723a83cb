/*
 * Shows a watermark adorner on a control while it is empty and removes it otherwise. The watermark
 * content is kept in the attached property hPHO, registered as "Watermark". The event handlers use
 * XPHm to test emptiness, then either add a qPHU.VPHu adorner through qPHq or strip such adorners
 * through sPHv. Item-change events are resolved back to their ItemsControl through the xPH1 map.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace lPHe
{
    public static partial class CPHr
    {
        public static readonly DependencyProperty hPHO = DependencyProperty.RegisterAttached("Watermark",
            typeof(object), typeof(CPHr), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(iPHB)));
        public static object GPHC(DependencyObject element)
        {
            object watermark = element.GetValue(hPHO);
            return watermark;
        }
        public static void rPH2(DependencyObject element, object value)
        {
            element.SetValue(hPHO, value);
        }
        /// <summary>
        /// Only senders present in this map are handled by sPH8; any other sender is ignored.
        /// </summary>
        private static readonly Dictionary<object, ItemsControl> xPH1 = new Dictionary<object, ItemsControl>();
        private static void EPHV(Control control, RoutedEventArgs e)
        {
            if (XPHm(control))
                qPHq(control);
            else
                sPHv(control);
        }
        /// <summary>
        /// Only adds a watermark when the control is empty; it never removes one.
        /// </summary>
        private static void RPHR(Control control, RoutedEventArgs e)
        {
            if (XPHm(control))
                qPHq(control);
        }
        /// <summary>
        /// An ItemsControl with no ItemsSource always gets a watermark, whatever its items.
        /// </summary>
        private static void mPHw(ItemsControl itemsControl, EventArgs e)
        {
            if (itemsControl.ItemsSource != null)
            {
                if (XPHm(itemsControl))
                    qPHq(itemsControl);
                else
                    sPHv(itemsControl);
            }
            else
                qPHq(itemsControl);
        }
        private static void sPH8(object sender, ItemsChangedEventArgs e)
        {
            ItemsControl control;

            if (xPH1.TryGetValue(sender, out control))
            {
                if (XPHm(control))
                    qPHq(control);
                else
                    sPHv(control);
            }
        }
        #region Helper
        /// <summary>
        /// Hides and removes every qPHU.VPHu adorner on the element. If the element has no adorner
        /// layer, for example when it is not in a visual tree yet, nothing happens.
        /// </summary>
        private static void sPHv(UIElement element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if (layer != null)
            {
                Adorner[] adorners = layer.GetAdorners(element);
                if (adorners != null)
                {
                    foreach (Adorner adorner in adorners)
                    {
                        if (adorner is qPHU.VPHu)
                        {
                            adorner.Visibility = Visibility.Hidden;
                            layer.Remove(adorner);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a new adorner carrying the current watermark value on each call; it does nothing
        /// without an adorner layer.
        /// </summary>
        private static void qPHq(Control control)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
            if (layer != null)
                layer.Add(new qPHU.VPHu(control, GPHC(control)));
        }
        private static bool XPHm(Control control)
        {
            // ComboBox is tested first because it is also an ItemsControl, so a ComboBox is judged
            // by its Text rather than its item count. Any other control counts as not empty.
            if (control is ComboBox)
                return (control as ComboBox).Text == string.Empty;
            else if (control is TextBox)
                return (control as TextBox).Text == string.Empty;
            else if (control is ItemsControl)
                return (control as ItemsControl).Items.Count == 0;

            return false;
        }
        #endregion
    }
}
