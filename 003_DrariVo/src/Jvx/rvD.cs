using System;

namespace Jvx
{
    /// <summary>Where Internet Explorer keeps its cookies.</summary>
    public static class rvD
    {
        public static string GetCookiesFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }
    }
}
