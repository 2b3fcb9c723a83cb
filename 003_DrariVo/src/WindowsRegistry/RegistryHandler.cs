namespace WindowsRegistry
{
    /// <summary>The register page's record of the last free-key activation.</summary>
    public static class RegistryHandler
    {
        /// <summary>True when the server activated the free key, false when it refused it.</summary>
        public static bool KIsNagClosed { get; set; }
    }
}
