namespace PositionedItems
{
    /// <summary>
    /// A driver with its position in the scanned list (the driver updater pairs them to filter by
    /// position).
    /// </summary>
    public sealed class PositionedItem<T1, T2>
    {
        public PositionedItem(T1 i, T2 position)
        {
            this.i = i;
            this.position = position;
        }

        public T1 i { get; }

        public T2 position { get; }
    }
}
