using System.IO;
using System.Security.AccessControl;

namespace FileAccessRules
{
    /// <summary>The access list of a file: read, given an allowed entry, and written back.</summary>
    public class FileAccessList
    {
        private const int GenericAll = 0x10000000;
        private readonly FileSecurity security;

        public FileAccessList(string filePath, int objectType)
        {
            security = File.GetAccessControl(filePath);
        }

        /// <summary>Allows the account the rights of the mask (GENERIC_ALL: full control).</summary>
        public void AddAllowRule(int aceFlags, int accessMask, string account)
        {
            FileSystemRights rights = accessMask == GenericAll ? FileSystemRights.FullControl : (FileSystemRights)accessMask;
            security.AddAccessRule(new FileSystemAccessRule(account, rights, AccessControlType.Allow));
        }

        public void Apply(string filePath, int objectType)
        {
            File.SetAccessControl(filePath, security);
        }
    }
}
