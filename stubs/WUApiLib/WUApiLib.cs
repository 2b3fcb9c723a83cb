// Stand-in for the COM interop assembly Interop.WUApiLib (the type library of wuapi.dll, the
// Windows Update Agent API), which no registry serves. It declares only the interfaces and members the
// program calls. They are dispatch interfaces: on Windows each call goes to the update object through
// IDispatch by the member's name, and each cast asks the object for the interface by its real IID.
using System.Collections;
using System.Runtime.InteropServices;

namespace WUApiLib
{
    /// <summary>An update session (IUpdateSession).</summary>
    [ComImport, Guid("816858A4-260D-4260-933A-2585F1ABC76B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface UpdateSession
    {
        IUpdateSearcher CreateUpdateSearcher();
    }

    [ComImport, Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUpdateSearcher
    {
        bool Online { get; set; }

        ISearchResult Search(string criteria);
    }

    [ComImport, Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISearchResult
    {
        IUpdateCollection Updates { get; }
    }

    /// <summary>A list of updates; foreach reaches them through the object's enumerator.</summary>
    [ComImport, Guid("07F7438C-7709-4CA5-B518-91279288134E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUpdateCollection : IEnumerable
    {
        int Count { get; }
    }

    [ComImport, Guid("6A92B07A-D821-4682-B423-5C805022CC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUpdate
    {
        string Title { get; }
    }

    /// <summary>The automatic updates service (IAutomaticUpdates).</summary>
    [ComImport, Guid("673425BF-C082-4C7C-BDFD-569464B8E0CE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AutomaticUpdates
    {
        IAutomaticUpdatesSettings Settings { get; }
    }

    [ComImport, Guid("2EE48F22-AF3C-405F-8970-F71BE12EE9A2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAutomaticUpdatesSettings
    {
        AutomaticUpdatesNotificationLevel NotificationLevel { get; }
    }

    public enum AutomaticUpdatesNotificationLevel
    {
        aunlNotConfigured = 0,
        aunlDisabled = 1,
        aunlNotifyBeforeDownload = 2,
        aunlNotifyBeforeInstallation = 3,
        aunlScheduledInstallation = 4
    }
}
