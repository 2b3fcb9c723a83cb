namespace RescueCentreScreen
{
    /// <summary>
    /// An entry of the rescue centre's shared list (c6i6.PackageCollection). The program declares
    /// the list and reads no member of its entries, so the entry has none.
    /// </summary>
    public class LoadingInfo
    {
    }
}
