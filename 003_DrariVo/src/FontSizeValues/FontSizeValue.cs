using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace FontSizeValues
{
    public class FontSizeValue : DependencyObject
    {
        public static readonly DependencyProperty FontSizeProperty;
        public double fontSize
        {
            get
            {
                return (double)base.GetValue(FontSizeProperty);
            }
            set
            {
                base.SetValue(FontSizeProperty, value);
            }
        }
        static FontSizeValue()
        {
            FontSizeProperty = DependencyProperty.Register("fontSize", typeof(double), typeof(FontSizeValue));
        }
    }
}
