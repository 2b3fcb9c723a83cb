using IGy;
using Triples;
using PairTypes;

namespace pim
{
    public static class QiI
    {
        public static AGB<T> Gik<T>(T first)
        {
            return new AGB<T>(first);
        }

        public static ValuePair<T1, T2> lie<T1, T2>(T1 first, T2 second)
        {
            return new ValuePair<T1, T2>(first, second);
        }

        public static Triple<T1, T2, T3> jiZ<T1, T2, T3>(T1 first, T2 second, T3 third)
        {
            return new Triple<T1, T2, T3>(first, second, third);
        }
    }
}
