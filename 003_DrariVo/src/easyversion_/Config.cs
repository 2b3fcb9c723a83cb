// Stand-in for the client of the free-cleanup ("easy") key server, which activates a free key for
// an email. The server is not reachable here, so, as a licence-server stand-in, it refuses every
// key: no key is activated and the message is the one for a server that could not be reached.
namespace easyversion_
{
    public static class Config
    {
        /// <summary>
        /// Activates the free key of this email with the server. True only when the server
        /// accepted it; refused here.
        /// </summary>
        public static bool ActivateEasyKey(string email, string key, out string message)
        {
            message = vqdk.IqdW.LoadString("IDS_ERROR_CONNECT");
            return false;
        }
    }
}
