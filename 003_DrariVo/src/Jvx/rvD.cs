using System;

namespace Jvx
{
    /// <summary>Where Internet Explorer keeps its cookies.</summary>
    public static class rvD
    {
        public static string XqY()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }
    }
}
