/*
 * Adds a settable second value of type B to b61<A>, whose constructor takes the first value.
 */
namespace I6N
{
    public class Pair<A, B> : u6F.b61<A>
    {
        public Pair(A first, B second)
          : base(first)
        {
            this.Second = second;
        }

        public B Second { get; set; }
    }
}
