// Stand-in for the outside library ProcessPrivileges, which no registry serves. Written from the
// program's callers: open the token of a process, then enable a privilege on it and read its state,
// through advapi32.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ProcessPrivileges
{
    /// <summary>The privileges the program enables; each stands for "Se" + name + "Privilege".</summary>
    public enum Privilege
    {
        Backup,
        Restore,
        Shutdown
    }

    /// <summary>Access rights asked for when a process token is opened.</summary>
    [Flags]
    public enum TokenAccessRights
    {
        Query = 0x0008,
        AdjustPrivileges = 0x0020
    }

    /// <summary>What enabling a privilege did.</summary>
    public enum AdjustPrivilegeResult
    {
        None,
        PrivilegeModified
    }

    /// <summary>A privilege's state in a token.</summary>
    public enum PrivilegeState
    {
        Disabled,
        Enabled,
        Removed
    }

    /// <summary>An open access token, closed on Dispose.</summary>
    public sealed class AccessTokenHandle : SafeHandle
    {
        internal AccessTokenHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        protected override bool ReleaseHandle()
        {
            return NativeMethods.CloseHandle(handle);
        }
    }

    public static class ProcessExtensions
    {
        private const int SePrivilegeEnabled = 0x2;
        private const int ErrorInsufficientBuffer = 122;

        public static AccessTokenHandle GetAccessTokenHandle(this Process process, TokenAccessRights tokenAccessRights)
        {
            AccessTokenHandle token;
            if (!NativeMethods.OpenProcessToken(process.Handle, tokenAccessRights, out token))
            {
                throw new Win32Exception();
            }
            return token;
        }

        public static AdjustPrivilegeResult EnablePrivilege(this AccessTokenHandle accessTokenHandle, Privilege privilege)
        {
            var state = new TokenPrivilege { PrivilegeCount = 1, Luid = LookupLuid(privilege), Attributes = SePrivilegeEnabled };
            var previous = new TokenPrivilege();
            int previousLength;
            if (!NativeMethods.AdjustTokenPrivileges(accessTokenHandle, false, ref state, Marshal.SizeOf(typeof(TokenPrivilege)), ref previous, out previousLength))
            {
                throw new Win32Exception();
            }
            // The previous state lists the privilege only when its state changed; an unassigned
            // privilege sets ERROR_NOT_ALL_ASSIGNED and changes nothing.
            return previous.PrivilegeCount == 1 ? AdjustPrivilegeResult.PrivilegeModified : AdjustPrivilegeResult.None;
        }

        public static PrivilegeState GetPrivilegeState(this AccessTokenHandle accessTokenHandle, Privilege privilege)
        {
            Luid luid = LookupLuid(privilege);
            int length;
            // TokenPrivileges (3): a count, then LUID_AND_ATTRIBUTES entries of 12 bytes.
            NativeMethods.GetTokenInformation(accessTokenHandle, 3, IntPtr.Zero, 0, out length);
            if (Marshal.GetLastWin32Error() != ErrorInsufficientBuffer)
            {
                throw new Win32Exception();
            }
            IntPtr buffer = Marshal.AllocHGlobal(length);
            try
            {
                if (!NativeMethods.GetTokenInformation(accessTokenHandle, 3, buffer, length, out length))
                {
                    throw new Win32Exception();
                }
                int count = Marshal.ReadInt32(buffer);
                for (int i = 0; i < count; i++)
                {
                    IntPtr entry = buffer + 4 + i * 12;
                    if (Marshal.ReadInt32(entry) == luid.LowPart && Marshal.ReadInt32(entry, 4) == luid.HighPart)
                    {
                        return (Marshal.ReadInt32(entry, 8) & SePrivilegeEnabled) != 0 ? PrivilegeState.Enabled : PrivilegeState.Disabled;
                    }
                }
                return PrivilegeState.Removed;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        private static Luid LookupLuid(Privilege privilege)
        {
            Luid luid;
            if (!NativeMethods.LookupPrivilegeValue(null, "Se" + privilege + "Privilege", out luid))
            {
                throw new Win32Exception();
            }
            return luid;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct Luid
    {
        public int LowPart;
        public int HighPart;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct TokenPrivilege
    {
        public int PrivilegeCount;
        public Luid Luid;
        public int Attributes;
    }

    internal static class NativeMethods
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr processHandle, TokenAccessRights desiredAccess, out AccessTokenHandle tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool LookupPrivilegeValue(string systemName, string name, out Luid luid);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(AccessTokenHandle tokenHandle, bool disableAllPrivileges, ref TokenPrivilege newState, int bufferLength, ref TokenPrivilege previousState, out int returnLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool GetTokenInformation(AccessTokenHandle tokenHandle, int tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);
    }
}
