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

namespace RestoreListItems
{
    public class RestoreDriverItem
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
        public string GetName()
        {
            return this.name;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string value)
        {
            this.name = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetLocation()
        {
            return this.location;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetLocation(string value)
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
        public int GetNumber()
        {
            return this.number;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetNumber(int value)
        {
            this.number = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public System.Nullable<bool> GetIsChecked()
        {
            return this.isChecked;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetIsChecked(System.Nullable<bool> value)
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
