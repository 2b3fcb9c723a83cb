// Stand-in: jEJB.PE0K is the obfuscator's start-up hook that the classes call before they fetch a
// hidden string (see hECL/BECh.cs). There is nothing to prepare, so it does nothing. The README
// names this file.
namespace IEJ6
{
    public static class jEJB
    {
        public static void PE0K()
        {
        }
    }
}
