// Stand-in for the COM interop assembly Interop.NetFwTypeLib (the type library of FirewallAPI.dll,
// Windows Firewall), which no registry serves. It declares only the interface and members the
// program calls. It is a dispatch interface: on Windows each call goes to the firewall object through
// IDispatch by the member's name, and the cast asks the object for the interface by its real IID.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, Guid("98325047-C671-4174-8D81-DEFCD3F03186"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwPolicy2
    {
        int CurrentProfileTypes { get; }

        /// <summary>Whether the firewall is on for a profile (the FirewallEnabled property).</summary>
        [IndexerName("FirewallEnabled")]
        bool this[NET_FW_PROFILE_TYPE2_ profileType] { get; }
    }

    public enum NET_FW_PROFILE_TYPE2_
    {
        NET_FW_PROFILE2_DOMAIN = 0x0001,
        NET_FW_PROFILE2_PRIVATE = 0x0002,
        NET_FW_PROFILE2_PUBLIC = 0x0004
    }
}
