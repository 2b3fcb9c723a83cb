/*
 * Adds a third value to the pair holder, so a triple stores its first value in SingleValue, its
 * second in ValuePair and its third here.
 */
using System.Diagnostics;
using PairTypes;

namespace Triples
{
    public class Triple<T1, T2, T3> : ValuePair<T1, T2>
    {
        public Triple(T1 first, T2 second, T3 third) : base(first, second)
        {
            // The base constructors run first, so the first and second values are already set when
            // the third is stored.
            this.SetThird(third);
        }

        public T3 GetThird()
        {
            return this.third;
        }

        public void SetThird(T3 value)
        {
            this.third = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T3 third;
    }
}
