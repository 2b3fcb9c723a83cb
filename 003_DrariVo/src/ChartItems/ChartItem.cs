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

namespace ChartItems
{
    public class ChartItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string key;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal amount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Windows.Media.Brush color;
        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }
        public decimal Value
        {
            get
            {
                return this.amount;
            }
            set
            {
                this.amount = value;
            }
        }
        public System.Windows.Media.Brush Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
    }
}
