namespace DrariVo
{
	public static class cPathUtil
	{
		/// <summary>
		/// Get the directory of the given path, or an empty string if there is none.
		/// </summary>
		public static string GetDirectory(string path) {
		// Null input and root paths yield "" instead of null.
		return System.IO.Path.GetDirectoryName(path) ?? "";
		} 

		/// <summary>
		/// Add a filename to the end of a path.
		/// </summary>
		public static string AddFilenameToPath(string file, string addToPath)
		{
			return System.IO.Path.Combine(addToPath.Length == 0 ? addToPath : CombineDir(addToPath), file);
		}

		/// <summary>
		/// Append the backslash if necessary to the end of a path
		/// </summary>
		public static string CombineDir(this string p)
		{
			// Throws on null; "C:\a" becomes "C:\a\", and a path that already ends in the
			// separator is unchanged.
			if (!p.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) 
            p += System.IO.Path.DirectorySeparatorChar;

			return p;
		}
	}
}
