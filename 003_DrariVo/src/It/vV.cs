using System.Collections.Generic;

namespace It
{
    /// <summary>
    /// A driver category: its name and its number. Two with the same name and number are equal,
    /// so the driver trees list each category once.
    /// </summary>
    public sealed class vV<T1, T2>
    {
        public vV(T1 catName, T2 catId)
        {
            CatName = catName;
            CatId = catId;
        }

        public T1 CatName { get; }

        public T2 CatId { get; }

        public override bool Equals(object obj)
        {
            return obj is vV<T1, T2> other && EqualityComparer<T1>.Default.Equals(CatName, other.CatName) && EqualityComparer<T2>.Default.Equals(CatId, other.CatId);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T1>.Default.GetHashCode(CatName) * 31 + EqualityComparer<T2>.Default.GetHashCode(CatId);
        }
    }
}
