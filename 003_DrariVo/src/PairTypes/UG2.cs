/*
 * Extends the single-value holder with a second value of its own type, exposed through get and set
 * methods; the first value is still stored and reached through the base class.
 */
using System.Diagnostics;
using SingleValues;

namespace PairTypes
{
    public class ValuePair<T1, T2> : SingleValue<T1>
    {
        public ValuePair(T1 first, T2 second) : base(first)
        {
            this.SetSecond(second);
        }

        public T2 GetSecond()
        {
            return this.second;
        }

        public void SetSecond(T2 value)
        {
            this.second = value;
        }

        /// <summary>
        /// Hides the backing field from debugger variable views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T2 second;
    }
}
