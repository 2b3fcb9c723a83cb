using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;

namespace OwnershipTools
{
    /// <summary>
    /// Ownership and access of files and registry keys: the quarantine takes ownership of what it
    /// may not remove and grants the user full control, then removes it.
    /// </summary>
    public class OwnershipHelper
    {
        public enum SE_OBJECT_TYPE
        {
            SE_FILE_OBJECT = 1,
            SE_SERVICE = 2,
            SE_REGISTRY_KEY = 4
        }

        public enum EXTENDED_NAME_FORMAT
        {
            NameSamCompatible = 2
        }

        public enum ROOT_KEY
        {
            HKEY_CURRENT_USER,
            HKEY_LOCAL_MACHINE
        }

        public enum eRegistryAccess
        {
            Registry_Full_Control
        }

        public enum eAccessType
        {
            Access_Allowed
        }

        public enum eInheritenceFlags
        {
            None,
            Container_Inherit
        }

        /// <summary>The user's name as DOMAIN\user; null when Windows gives none.</summary>
        public string UserName(EXTENDED_NAME_FORMAT format)
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            return identity == null ? null : identity.Name;
        }

        public string UserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Makes the administrators the owner of a registry key ("HKEY_LOCAL_MACHINE\..."), or of a
        /// file or folder for any other type.
        /// </summary>
        public void TakeOwnership(string path, SE_OBJECT_TYPE type)
        {
            IdentityReference administrators = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            if (type == SE_OBJECT_TYPE.SE_REGISTRY_KEY)
            {
                int separator = path.IndexOf('\\');
                ROOT_KEY root = (ROOT_KEY)Enum.Parse(typeof(ROOT_KEY), path.Substring(0, separator));
                using (RegistryKey key = Hive(root).OpenSubKey(path.Substring(separator + 1), RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.TakeOwnership))
                {
                    RegistrySecurity security = new RegistrySecurity();
                    security.SetOwner(administrators);
                    key.SetAccessControl(security);
                }
            }
            else if (Directory.Exists(path))
            {
                DirectorySecurity security = Directory.GetAccessControl(path);
                security.SetOwner(administrators);
                Directory.SetAccessControl(path, security);
            }
            else
            {
                FileSecurity security = File.GetAccessControl(path);
                security.SetOwner(administrators);
                File.SetAccessControl(path, security);
            }
        }

        /// <summary>Grants the user full control of a registry key.</summary>
        public void GrantFullControl(ROOT_KEY root, string subKey, string user, eRegistryAccess access, eAccessType accessType, eInheritenceFlags inheritance)
        {
            using (RegistryKey key = Hive(root).OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions | RegistryRights.ReadKey))
            {
                RegistrySecurity security = key.GetAccessControl();
                InheritanceFlags flags = inheritance == eInheritenceFlags.Container_Inherit ? InheritanceFlags.ContainerInherit : InheritanceFlags.None;
                security.AddAccessRule(new RegistryAccessRule(user, RegistryRights.FullControl, flags, PropagationFlags.None, AccessControlType.Allow));
                key.SetAccessControl(security);
            }
        }

        private static RegistryKey Hive(ROOT_KEY root)
        {
            return root == ROOT_KEY.HKEY_LOCAL_MACHINE ? Registry.LocalMachine : Registry.CurrentUser;
        }
    }
}
