/*
 * Extends the two-value holder UG2 with a third mutable value; the base constructor stores the
 * first two before this constructor sets the third.
 */
using System.Diagnostics;
using YG7;

namespace RGb
{
    public class AGY<T1, T2, T3> : UG2<T1, T2>
    {
        public AGY(T1 first, T2 second, T3 third) : base(first, second)
        {
            this.viK(third);
        }

        public T3 YiW()
        {
            return this.third;
        }

        public void viK(T3 value)
        {
            this.third = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T3 third;
    }
}
