namespace RescueCentreScreen
{
    /// <summary>
    /// An entry of the rescue centre's shared list (UCRescueCentre.PackageCollection). The program declares
    /// the list and reads no member of its entries, so the entry has none.
    /// </summary>
    public class LoadingInfo
    {
    }
}
