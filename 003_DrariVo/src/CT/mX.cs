using System.Collections.Generic;

namespace CT
{
    /// <summary>
    /// A driver of the backup tree: its name, its position in the scanned list and its category
    /// number. Two with the same three values are equal, so the tree lists each driver once.
    /// </summary>
    public sealed class mX<T1, T2, T3>
    {
        public mX(T1 name, T2 driverKey, T3 catId)
        {
            Name = name;
            this.driverKey = driverKey;
            CatId = catId;
        }

        public T1 Name { get; }

        public T2 driverKey { get; }

        public T3 CatId { get; }

        public override bool Equals(object obj)
        {
            return obj is mX<T1, T2, T3> other && EqualityComparer<T1>.Default.Equals(Name, other.Name)
                && EqualityComparer<T2>.Default.Equals(driverKey, other.driverKey) && EqualityComparer<T3>.Default.Equals(CatId, other.CatId);
        }

        public override int GetHashCode()
        {
            return (EqualityComparer<T1>.Default.GetHashCode(Name) * 31 + EqualityComparer<T2>.Default.GetHashCode(driverKey)) * 31
                + EqualityComparer<T3>.Default.GetHashCode(CatId);
        }
    }
}
