namespace gSXj
{
    /// <summary>
    /// Stand-in for the obfuscator's runtime initialiser, which the program's static constructors
    /// call first. The code it ran is not part of the program; it has nothing to set up here.
    /// </summary>
    public static class kSXC
    {
        public static void BSXE()
        {
        }
    }
}
