/*
 * Simple mutable holders for one, two or three values, built as a chain of subclasses so that a
 * three-value holder can be passed wherever a one- or two-value holder with the same leading types
 * is expected. TupleHelper.New creates them, with the type arguments inferred from its arguments.
 */
using System.Windows;

namespace DrariVo
{
    public class Generic<K>
    {
        public Generic(K tree)
        {
            Item1 = tree;
        }
        /// <summary>
        /// Settable, so a holder's values can be replaced after it is built.
        /// </summary>
        public K Item1 { get; set; }
    }

    public class Generic<K, L> : Generic<K>
    {
        public Generic(K tree, L value)
            : base(tree)
        {
            Item2 = value;
        }

        public L Item2 { get; set; }
    }
    public class Generic<K, L, P> : Generic<K, L>
    {
        public Generic(K tree, L v1, P v2)
            : base(tree, v1)
        {
            Item3 = v2;
        }

        public P Item3 { get; set; }
    }

    public static class TupleHelper
    {
        public static Generic<K> New<K>(K v1)
        {
            return new Generic<K>(v1);
        }
        public static Generic<K, L> New<K, L>(K v1, L v2)
        {
            return new Generic<K, L>(v1, v2);
        }
        public static Generic<K, L, P> New<K, L, P>(K v1, L v2, P v3)
        {
            return new Generic<K, L, P>(v1, v2, v3);
        }
    }
}
