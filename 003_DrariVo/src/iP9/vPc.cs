using System.IO;

namespace iP9
{
    public static class vPc
    {
        public static string IPg(string path)
        {
            string result;
            if ((result = Path.GetDirectoryName(path)) == null)
            {
                result = "";
            }
            return result;
        }

        public static string vP5(string directory, string fileName)
        {
            return Path.Combine(directory.DPu(), fileName);
        }

        public static string DPu(this string path)
        {
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path + Path.DirectorySeparatorChar;
            }
            return path;
        }
    }
}
