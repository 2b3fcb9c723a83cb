// Stand-in for the outside process launcher (AProcLaunchAsTI), which is not part of the program and
// is served by no registry. Nothing in the program says which registry change the register page asks
// of it when an activation ends, so this stand-in changes nothing.
namespace AProcLaunchAsTI
{
    public static class CProcLauncher
    {
        public static void ModifyRegForLessPrecedense(int value)
        {
        }
    }
}
