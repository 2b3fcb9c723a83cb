using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DrariVo.Info.Bios
{
    internal class BiosInfo : dS.RW
    {
        public IEnumerable<BiosCharacteristics> Characteristics { get; private set; }

        public string SerialNumber { get; private set; }

        public BiosInfo(ManagementBaseObject a) : base(a)
        {
            // The property must hold a ushort array, or the constructor throws.
            ushort[] values = (ushort[])a["BiosCharacteristics"];
            Characteristics = values.Select(value => (BiosCharacteristics)value).ToArray();
            SerialNumber = dx<string>(a, hECL.BECh.EECs(~-1545980779 ^ 1545980008));
            // A null or empty serial is kept as is.
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                SerialNumber = SerialNumber.ToLower();
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(Og());
            foreach (BiosCharacteristics characteristic in Characteristics)
            {
                // GetName returns null for an undefined value, which yields an empty line.
                builder.AppendLine(Enum.GetName(typeof(BiosCharacteristics), characteristic));
            }
            return builder.ToString();
        }
    }
}

namespace DrariVo.Info.Oem
{
    internal class OemInfo : dS.RW
    {
        public string OEMStringArray { get; set; }

        public OemInfo(ManagementBaseObject a) : base(a)
        {
            object value = a[hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114302898)];
            // When the property is absent, OEMStringArray stays null.
            if (value != null)
            {
                OEMStringArray = YT(value).ToLower();
            }
        }

        public override string ToString()
        {
            return Og();
        }
    }
}

namespace DrariVo.Info.Components
{
    internal class ComponentInfo : dS.RW
    {
        public ComponentInfo(ManagementBaseObject a) : base(a)
        {
        }
    }
}

namespace DrariVo.Info.Devices
{
    internal class DeviceInfo : dS.RW
    {
        public DeviceInfo(ManagementBaseObject a) : base(a)
        {
        }

        public override string ToString()
        {
            return Og();
        }
    }
}

namespace DrariVo.Info.Entries
{
    internal class EntryInfo : dS.RW
    {
        public EntryInfo(ManagementBaseObject a) : base(a)
        {
        }
    }
}

namespace DrariVo.Info.Services
{
    internal class ServiceInfo
    {
        private static readonly Regex PathPattern = new Regex(hECL.BECh.EECs(1660997191 ^ 1660997035), RegexOptions.IgnoreCase);

        public string DisplayName { get; private set; }

        public string Name { get; private set; }

        public string ImagePath { get; private set; }

        public FileInfo ExecutableFile { get; private set; }

        public FileVersionInfo Version { get; private set; }

        public ServiceInfo(ServiceController service)
        {
            Name = service.ServiceName.ToLower();
            DisplayName = service.DisplayName.ToLower();
            // Any failure in this lookup is swallowed, such as a missing key or value or an
            // unreadable file. ImagePath, ExecutableFile and Version then stay null, while Name
            // and DisplayName are already set.
            try
            {
                string keyPath = hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182288936) + service.ServiceName;
                RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath);
                string imagePath = key.GetValue(hECL.BECh.EECs(-1409255214 ^ -1409254572)).ToString();
                key.Close();
                ImagePath = Environment.ExpandEnvironmentVariables(imagePath).ToLower();
                Match match = PathPattern.Match(ImagePath);
                if (match.Success)
                {
                    string filePath = match.Groups[hECL.BECh.EECs(-1422680504 ^ -1422680620)].Value;
                    // If the captured path doesn't exist as written, one fixed suffix is appended
                    // and checked once more. If neither path exists, ExecutableFile stays null.
                    if (!File.Exists(filePath))
                    {
                        filePath = filePath + hECL.BECh.EECs(-1378006452 << 2 ^ -1217058152);
                    }
                    if (File.Exists(filePath))
                    {
                        ExecutableFile = new FileInfo(filePath);
                        if (ExecutableFile != null && ExecutableFile.Exists)
                        {
                            Version = FileVersionInfo.GetVersionInfo(filePath);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(hECL.BECh.EECs(-2128544891 ^ -2128545743), DisplayName, Name);
            // Without an executable only the image path is printed. A version appears only
            // alongside an executable.
            if (ExecutableFile == null)
            {
                builder.AppendFormat(hECL.BECh.EECs(1617951909 ^ 1617952623), ImagePath);
            }
            else
            {
                builder.AppendFormat(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152027313), ExecutableFile.ToString());
                if (Version != null)
                {
                    builder.AppendFormat(hECL.BECh.EECs(-303919300 >> 1 ^ -151960508), Version.ProductVersion);
                }
            }
            return builder.ToString();
        }
    }
}

namespace DrariVo.Extensions
{
    public static class CommonExtensions
    {
        public static void InvokeIfRequired(this Control control, Action action)
        {
            // Invoke blocks until the action has run on the control's thread. Otherwise the action
            // runs directly on the caller's thread.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action.Invoke();
            }
        }

        public static DataTable ToDataTable<T>(this IList<T> items)
        {
            // Columns come from T's declared properties, not from each item's runtime type.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor property = properties[i];
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            // One buffer is reused for every item because Rows.Add copies the array into the new
            // row.
            object[] values = new object[properties.Count];
            foreach (T item in items)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        public static void SortBy<T, TKey>(this List<T> list, Func<T, TKey> keySelector)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            // keySelector runs twice per comparison. Under the default comparer a null key sorts
            // before any non-null key.
            list.Sort((x, y) => comparer.Compare(keySelector(x), keySelector(y)));
        }

        public static void SortByDescending<T, TKey>(this List<T> list, Func<T, TKey> keySelector)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            // Swapping x and y reverses the order. List.Sort is unstable, so items with equal keys
            // may end up in any order.
            list.Sort((x, y) => comparer.Compare(keySelector(y), keySelector(x)));
        }
    }
}
