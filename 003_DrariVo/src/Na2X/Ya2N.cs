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

namespace Na2X
{
    public class Ya2N
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string location;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string category;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int number;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Nullable<bool> isChecked;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Windows.Media.Imaging.BitmapImage iconImage;
        [System.Runtime.CompilerServices.SpecialName]
        public string Ca2v()
        {
            return this.name;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void Xa2E(string value)
        {
            this.name = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string Ga2J()
        {
            return this.location;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void La2C(string value)
        {
            this.location = value;
        }
        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public int Ia2j()
        {
            return this.number;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void ga2b(int value)
        {
            this.number = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public System.Nullable<bool> va2A()
        {
            return this.isChecked;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void ua2O(System.Nullable<bool> value)
        {
            this.isChecked = value;
        }
        public System.Windows.Media.Imaging.BitmapImage icon
        {
            get
            {
                return this.iconImage;
            }
            set
            {
                this.iconImage = value;
            }
        }
    }
}
