/*
 * Plain class holding one untyped SelectedExpander value in a backing field, with no checks or
 * change notification.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace DrariVo
{
    public class WindowBase 
 {
        #region Properties
        private object selectedExpander;
        public object SelectedExpander
        {
            get
            {
                return selectedExpander;
            }
            set
            {
                selectedExpander = value;
            }
        }
        #endregion 
    }
}
