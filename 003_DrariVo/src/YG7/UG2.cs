/*
 * Extends the single-value holder AGB with a second mutable value; the base constructor stores the
 * first before this constructor sets the second.
 */
using System.Diagnostics;
using IGy;

namespace YG7
{
    public class UG2<T1, T2> : AGB<T1>
    {
        public UG2(T1 first, T2 second) : base(first)
        {
            this.iGE(second);
        }

        public T2 iGv()
        {
            return this.second;
        }

        public void iGE(T2 value)
        {
            this.second = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T2 second;
    }
}
