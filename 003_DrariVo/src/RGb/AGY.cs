using System.Diagnostics;
using YG7;

namespace Triples
{
    public class Triple<T1, T2, T3> : UG2<T1, T2>
    {
        public Triple(T1 first, T2 second, T3 third) : base(first, second)
        {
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
