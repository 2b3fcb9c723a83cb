using IGy;
using Triples;
using YG7;

namespace pim
{
    public static class QiI
    {
        public static AGB<T> Gik<T>(T first)
        {
            return new AGB<T>(first);
        }

        public static UG2<T1, T2> lie<T1, T2>(T1 first, T2 second)
        {
            return new UG2<T1, T2>(first, second);
        }

        public static Triple<T1, T2, T3> jiZ<T1, T2, T3>(T1 first, T2 second, T3 third)
        {
            return new Triple<T1, T2, T3>(first, second, third);
        }
    }
}
