// Stand-in for the outside Xceed library (not served by any registry): only what the program uses.
namespace Xceed.Compression
{
    /// <summary>Deflate level for new entries; the value is the level handed to SharpZipLib.</summary>
    public enum CompressionLevel
    {
        Lowest = 1,
        Normal = 6
    }
}

namespace Xceed.Compression.Formats
{
    /// <summary>The program only imports this namespace and calls nothing in it.</summary>
    internal static class FormatsNamespace
    {
    }
}
