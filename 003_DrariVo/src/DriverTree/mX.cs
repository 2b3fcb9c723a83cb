namespace DriverTree
{
    /// <summary>
    /// A driver of the backup tree: its name, its key and the id of its category's icon. Two are
    /// equal when all three parts are, so a list of them can be cut to its distinct drivers.
    /// </summary>
    public class DriverTreeEntry<TName, TKey, TId>
    {
        public DriverTreeEntry(TName name, TKey driverKey, TId catId)
        {
            Name = name;
            this.driverKey = driverKey;
            CatId = catId;
        }

        public TName Name { get; }

        public TKey driverKey { get; }

        public TId CatId { get; }

        public override bool Equals(object obj)
        {
            DriverTreeEntry<TName, TKey, TId> other = obj as DriverTreeEntry<TName, TKey, TId>;
            return other != null && Equals(Name, other.Name) && Equals(driverKey, other.driverKey) && Equals(CatId, other.CatId);
        }

        public override int GetHashCode()
        {
            return ((Name == null ? 0 : Name.GetHashCode()) * 31 + (driverKey == null ? 0 : driverKey.GetHashCode())) * 31 + (CatId == null ? 0 : CatId.GetHashCode());
        }
    }
}
