// Stand-in for the free-trial key server's client. The server that records the free clean of a
// free-trial key is not reachable here, so, as a licence-server stand-in, it refuses every request:
// the window then keeps IsServerInformedForFreeCleaning at 0.
namespace utn
{
    public static class pt3
    {
        /// <summary>
        /// UpdateCleanStatus: tells the free-trial key server that the key of this email has used
        /// its free clean (cleanCount cleans). True only when the server accepted it; refused here.
        /// </summary>
        public static bool Uti(string email, string trialKey, int cleanCount)
        {
            return false;
        }
    }
}
