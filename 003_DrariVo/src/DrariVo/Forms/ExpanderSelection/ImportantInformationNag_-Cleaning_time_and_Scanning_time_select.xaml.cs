/*
 * Holds one untyped value, SelectedExpander, that callers can set and read, with no other logic.
 */
#region NameSpaces
using JdY;
using Microsoft.Win32;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using ScanDll;

#endregion NameSpaces

namespace DrariVo.Forms.ExpanderSelection
{
    public class ImportantInformationNag
    {
        public object SelectedExpander { get; set; }
    }
}
