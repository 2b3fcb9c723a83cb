/*
 * Holds a text value and a show flag behind ordinary get/set properties; no change notifications
 * are raised, so a binding sees only the values present when it reads them.
 */
using System.Diagnostics;
using System.Windows;

namespace GifStates
{
    public class ItemsGifState
    {
        /// <summary>
        /// Hidden from the debugger's variable view; the properties show the same values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string itemsStr;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool gifShow;

        public string ItemsStr
        {
            get
            {
                return this.itemsStr;
            }
            set
            {
                itemsStr = value;
            }
        }

        public bool bGifShow
        {
            get
            {
                return this.gifShow;
            }
            set
            {
                gifShow = value;
            }
        }
    }
}
