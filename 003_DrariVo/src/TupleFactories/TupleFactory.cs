/*
 * Supplies generic factory methods whose type arguments are inferred from the arguments, so
 * CreatePair(1, "a") builds a ValuePair<int, string> without writing the types.
 */
using SingleValues;
using Triples;
using PairTypes;

namespace TupleFactories
{
    public static class TupleFactory
    {
        public static SingleValue<T> CreateSingle<T>(T first)
        {
            return new SingleValue<T>(first);
        }

        public static ValuePair<T1, T2> CreatePair<T1, T2>(T1 first, T2 second)
        {
            return new ValuePair<T1, T2>(first, second);
        }

        public static Triple<T1, T2, T3> CreateTriple<T1, T2, T3>(T1 first, T2 second, T3 third)
        {
            return new Triple<T1, T2, T3>(first, second, third);
        }
    }
}
