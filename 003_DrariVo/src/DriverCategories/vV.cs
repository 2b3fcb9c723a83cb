namespace DriverCategories
{
    /// <summary>
    /// A driver category of the backup tree: its name and the id of its icon. Two are equal when
    /// both parts are, so a list of them can be cut to its distinct categories.
    /// </summary>
    public class CategoryKey<TName, TId>
    {
        public CategoryKey(TName catName, TId catId)
        {
            CatName = catName;
            CatId = catId;
        }

        public TName CatName { get; }

        public TId CatId { get; }

        public override bool Equals(object obj)
        {
            CategoryKey<TName, TId> other = obj as CategoryKey<TName, TId>;
            return other != null && Equals(CatName, other.CatName) && Equals(CatId, other.CatId);
        }

        public override int GetHashCode()
        {
            return (CatName == null ? 0 : CatName.GetHashCode()) * 31 + (CatId == null ? 0 : CatId.GetHashCode());
        }
    }
}
