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

namespace Hauq
{
    public class FontSizeValue : DependencyObject
    {
        public static readonly DependencyProperty TauV;
        public double fontSize
        {
            get
            {
                return (double)base.GetValue(TauV);
            }
            set
            {
                base.SetValue(TauV, value);
            }
        }
        static FontSizeValue()
        {
            TauV = DependencyProperty.Register("fontSize", typeof(double), typeof(FontSizeValue));
        }
    }
}
