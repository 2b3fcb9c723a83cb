namespace oSwT
{
    /// <summary>
    /// Stand-in for the obfuscator's runtime initialiser, which Main and the windows call before
    /// anything else. The code it ran is not part of the program; it has nothing to set up here.
    /// </summary>
    public static class HSwG
    {
        public static void mSjp()
        {
        }
    }
}
