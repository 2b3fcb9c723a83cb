// Stand-in for the COM interop assembly Interop.Shell32 (the type library of shell32.dll, Windows
// Shell automation), which no registry serves. It declares only the interfaces and members the
// program calls. They are dispatch interfaces: on Windows each call goes to the shell object through
// IDispatch by the member's name, and each cast asks the object for the interface by its real IID.
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Shell32
{
    /// <summary>The Shell.Application object (IShellDispatch).</summary>
    [ComImport, Guid("D8F015C0-C278-11CE-A49E-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), CoClass(typeof(ShellClass))]
    public interface Shell
    {
        Folder NameSpace(object vDir);
    }

    [ComImport, Guid("13709620-C279-11CE-A49E-444553540000"), ClassInterface(ClassInterfaceType.None)]
    public class ShellClass : Shell
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Folder NameSpace(object vDir);
    }

    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Folder
    {
        FolderItems Items();

        FolderItem ParseName(string bName);

        string GetDetailsOf(object vItem, int iColumn);
    }

    /// <summary>The items of a folder; foreach reaches them through the object's enumerator.</summary>
    [ComImport, Guid("744129E0-CBE5-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItems : IEnumerable
    {
        int Count { get; }

        FolderItem Item(object index);
    }

    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItem
    {
        string Name { get; }

        string Path { get; }

        object GetLink { get; }

        bool IsFolder { get; }

        System.DateTime ModifyDate { get; }

        void InvokeVerb(object vVerb);
    }

    [ComImport, Guid("EDC817AA-92B8-11D1-B075-00C04FC33AA5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItem2 : FolderItem
    {
        object ExtendedProperty(string bstrPropName);
    }

    /// <summary>A shortcut's link object (IShellLinkDual).</summary>
    [ComImport, Guid("88A05C00-F000-11CE-8350-444553540000"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ShellLinkObject
    {
        string Path { get; }
    }
}
