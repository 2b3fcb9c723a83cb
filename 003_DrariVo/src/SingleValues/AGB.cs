/*
 * Holds one value of type T behind explicit get and set methods, and serves as the base of the
 * pair and triple holders.
 */
using System.Diagnostics;

namespace SingleValues
{
    public class SingleValue<T>
    {
        public SingleValue(T first)
        {
            // The constructor sets the value through SetFirst, the same method callers use to
            // change it later.
            this.SetFirst(first);
        }

        public T GetFirst()
        {
            return this.first;
        }

        public void SetFirst(T value)
        {
            this.first = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T first;
    }
}
