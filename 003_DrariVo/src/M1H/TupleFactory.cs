/*
 * Overloaded Create methods build a one-, two- or three-value holder (b61, Pair or g6j) from their
 * arguments, so callers can rely on type inference rather than writing out type parameters.
 */
using I6N;
using u6F;

using s6u;

namespace M1H
{
    public static class TupleFactory
    {
        public static b61<T> Create<T>(T first)
        {
            b61<T> result = new b61<T>(first);
            return result;
        }

        public static Pair<T, U> Create<T, U>(T first, U second)
        {
            Pair<T, U> result = new Pair<T, U>(first, second);
            return result;
        }

        public static g6j<T, U, V> Create<T, U, V>(T first, U second, V third)
        {
            g6j<T, U, V> result = new g6j<T, U, V>(first, second, third);
            return result;
        }
    }
}
