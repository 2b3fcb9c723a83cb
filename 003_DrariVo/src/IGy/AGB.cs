/*
 * Holds one mutable value of type T, set by the constructor through the same setter that later
 * calls use to replace it.
 */
using System.Diagnostics;

namespace IGy
{
    public class AGB<T>
    {
        public AGB(T first)
        {
            this.OG9(first);
        }

        public T yGc()
        {
            return this.first;
        }

        public void OG9(T value)
        {
            this.first = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T first;
    }
}
