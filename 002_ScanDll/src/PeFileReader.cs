/*
 * Opens a file read-only, maps it into memory and reads its DOS and COFF file headers to report
 * whether it was built for x86 or x64. It also reports the native processor architecture of the
 * running system and looks up icons for files and installed products. GetHeaderInformation drives
 * the parse: it opens the file, records its size, maps a read-only view, then reads headers
 * through ReadHeader, which moves the shared readOffset forward from baseAddress and checks bounds
 * against fileSize with IsOutOfRange. The handles and view stay in fields after
 * GetHeaderInformation returns, so ReleaseHandles has to follow each parse.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ScanDll
{
    public partial class PeFileReader
    {
        /// <summary>
        /// Mirrors the 64-byte DOS header field by field; Pack = 1 keeps the marshalled layout free
        /// of padding, so PtrToStructure can fill it straight from the mapped bytes. Only e_magic
        /// and e_lfanew are read here: the first is checked against the DOS signature, the second
        /// gives the file offset of the PE signature.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ImageDosHeader
        {
            public UInt16 e_magic;
            public UInt16 e_cblp;
            public UInt16 e_cp;
            public UInt16 e_crlc;
            public UInt16 e_cparhdr;
            public UInt16 e_minalloc;
            public UInt16 e_maxalloc;
            public UInt16 e_ss;
            public UInt16 e_sp;
            public UInt16 e_csum;
            public UInt16 e_ip;
            public UInt16 e_cs;
            public UInt16 e_lfarlc;
            public UInt16 e_ovno;
            public UInt16 e_res_0;
            public UInt16 e_res_1;
            public UInt16 e_res_2;
            public UInt16 e_res_3;
            public UInt16 e_oemid;
            public UInt16 e_oeminfo;
            public UInt16 e_res2_0;
            public UInt16 e_res2_1;
            public UInt16 e_res2_2;
            public UInt16 e_res2_3;
            public UInt16 e_res2_4;
            public UInt16 e_res2_5;
            public UInt16 e_res2_6;
            public UInt16 e_res2_7;
            public UInt16 e_res2_8;
            public UInt16 e_res2_9;
            public UInt32 e_lfanew;
        }

        /// <summary>
        /// COFF file header, 20 bytes, that follows the 4-byte PE signature; Machine alone decides
        /// the platform that GetHeaderInformation reports.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ImageFileHeader
        {
            public UInt16 Machine;
            public UInt16 NumberOfSections;
            public UInt32 TimeDateStamp;
            public UInt32 PointerToSymbolTable;
            public UInt32 NumberOfSymbols;
            public UInt16 SizeOfOptionalHeader;
            public UInt16 Characteristics;
        }

        /// <summary>
        /// 32-bit optional header layout held in optionalHeader. Nothing in GetHeaderInformation
        /// fills it, so it holds whatever SetOptionalHeader last stored, or its default.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ImageOptionalHeader32
        {
            public UInt16 Magic;
            public byte MajorLinkerVersion;
            public byte MinorLinkerVersion;
            public UInt32 SizeOfCode;
            public UInt32 SizeOfInitializedData;
            public UInt32 SizeOfUninitializedData;
            public UInt32 AddressOfEntryPoint;
            public UInt32 BaseOfCode;
            public UInt32 BaseOfData;
            public UInt32 ImageBase;
            public UInt32 SectionAlignment;
            public UInt32 FileAlignment;
            public UInt16 MajorOperatingSystemVersion;
            public UInt16 MinorOperatingSystemVersion;
            public UInt16 MajorImageVersion;
            public UInt16 MinorImageVersion;
            public UInt16 MajorSubsystemVersion;
            public UInt16 MinorSubsystemVersion;
            public UInt32 Win32VersionValue;
            public UInt32 SizeOfImage;
            public UInt32 SizeOfHeaders;
            public UInt32 CheckSum;
            public UInt16 Subsystem;
            public UInt16 DllCharacteristics;
            public UInt32 SizeOfStackReserve;
            public UInt32 SizeOfStackCommit;
            public UInt32 SizeOfHeapReserve;
            public UInt32 SizeOfHeapCommit;
            public UInt32 LoaderFlags;
            public UInt32 NumberOfRvaAndSizes;
        }

        /// <summary>
        /// Name is marshalled as a fixed array of 8 elements; with the struct's default character
        /// set, each char takes one byte, matching the 8 name bytes of a section header.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ImageSectionHeader
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] Name;
            public UInt32 VirtualSize;
            public UInt32 VirtualAddress;
            public UInt32 SizeOfRawData;
            public UInt32 PointerToRawData;
            public UInt32 PointerToRelocations;
            public UInt32 PointerToLinenumbers;
            public UInt16 NumberOfRelocations;
            public UInt16 NumberOfLinenumbers;
            public UInt32 Characteristics;
        }

        /// <summary>
        /// One address and size pair, the unit of the data directory table kept in dataDirectories.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ImageDataDirectory
        {
            public UInt32 VirtualAddress;
            public UInt32 Size;
        }

        /// <summary>
        /// Layout filled by GetNativeSystemInfo; field order and sizes must match the native
        /// structure, and the IntPtr and UIntPtr members make its size differ between 32-bit and
        /// 64-bit processes. GetOSPlatform reads only ProcessorArchitecture.
        /// </summary>
        internal struct SystemInfo
        {
            public UInt16 ProcessorArchitecture;
            public UInt16 Reserved;
            public UInt32 PageSize;
            public IntPtr MinimumApplicationAddress;
            public IntPtr MaximumApplicationAddress;
            public UIntPtr ActiveProcessorMask;
            public UInt32 NumberOfProcessors;
            public UInt32 ProcessorType;
            public UInt32 AllocationGranularity;
            public UInt16 ProcessorLevel;
            public UInt16 ProcessorRevision;
        }

        /// <summary>
        /// Share flags for CreateFile; GetHeaderInformation combines Read and Write so a file can
        /// be opened while other processes still have it open for reading or writing.
        /// </summary>
        [Flags]
        public enum EFileShare : int
        {
            None = 0,
            Read = 1,
            Write = 2,
            Delete = 4
        }

        /// <summary>
        /// Disposition values for CreateFile; OpenExisting makes the call fail instead of creating
        /// a file when the path does not exist.
        /// </summary>
        public enum ECreationDisposition : int
        {
            New = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5
        }

        /// <summary>
        /// Attribute and flag bits for CreateFile; GetHeaderInformation passes zero rather than any
        /// of these.
        /// </summary>
        [Flags]
        public enum EFileAttributes : uint
        {
            Readonly = 0x00000001,
            Hidden = 0x00000002,
            System = 0x00000004,
            Directory = 0x00000010,
            Archive = 0x00000020,
            Device = 0x00000040,
            Normal = 0x00000080,
            Temporary = 0x00000100,
            SparseFile = 0x00000200,
            ReparsePoint = 0x00000400,
            Compressed = 0x00000800,
            Offline = 0x00001000,
            NotContentIndexed = 0x00002000,
            Encrypted = 0x00004000,
            Write_Through = 0x80000000,
            Overlapped = 0x40000000,
            NoBuffering = 0x20000000,
            RandomAccess = 0x10000000,
            SequentialScan = 0x08000000,
            DeleteOnClose = 0x04000000,
            BackupSemantics = 0x02000000,
            PosixSemantics = 0x01000000,
            OpenReparsePoint = 0x00200000,
            OpenNoRecall = 0x00100000,
            FirstPipeInstance = 0x00080000
        }

        /// <summary>
        /// Access rights for CreateFile; the file is opened with GenericRead only, which matches
        /// the read-only mapping made from it.
        /// </summary>
        [Flags]
        public enum EFileAccess : uint
        {
            AccessSystemSecurity = 0x1000000,   // AccessSystemAcl access type

            MaximumAllowed = 0x2000000,     // MaximumAllowed access type

            Delete = 0x10000,

            ReadControl = 0x20000,

            WriteDAC = 0x40000,

            WriteOwner = 0x80000,

            Synchronize = 0x100000,

            StandardRightsRequired = 0xF0000,

            StandardRightsRead = ReadControl,

            StandardRightsWrite = ReadControl,

            StandardRightsExecute = ReadControl,

            StandardRightsAll = 0x1F0000,

            SpecificRightsAll = 0xFFFF,

            //
            //  These are the generic rights.
            //

            GenericRead = 0x80000000,

            GenericWrite = 0x40000000,

            GenericExecute = 0x20000000,

            GenericAll = 0x10000000
        }

        /// <summary>
        /// Page protection for CreateFileMapping; PageReadonly is the one that fits a handle opened
        /// with GenericRead alone.
        /// </summary>
        [Flags]
        public enum FileMapProtection : uint
        {
            PageReadonly = 0x02,
            PageReadWrite = 0x04,
            PageWriteCopy = 0x08,
            PageExecuteRead = 0x20,
            PageExecuteReadWrite = 0x40,
            SectionCommit = 0x8000000,
            SectionImage = 0x1000000,
            SectionNoCache = 0x10000000,
            SectionReserve = 0x4000000,
        }

        /// <summary>
        /// View access for MapViewOfFile; FileMapRead matches the read-only mapping.
        /// </summary>
        [Flags]
        public enum FileMapAccess : uint
        {
            FileMapCopy = 0x0001,
            FileMapWrite = 0x0002,
            FileMapRead = 0x0004,
            FileMapAllAccess = 0x001f,
            FileMapExecute = 0x0020,
        }

        /// <summary>
        /// Static, so every instance shares it; GetFileIcon clears and overwrites it on each call.
        /// </summary>
        public static Icon fileIcon;

        private ImageDosHeader dosHeader;

        private ImageFileHeader fileHeader;

        private ImageOptionalHeader32 optionalHeader;

        /// <summary>
        /// Caller-defined value, stored and returned through its accessors without interpretation.
        /// </summary>
        private UInt64 userValue1;

        private UInt64 userValue2;

        /// <summary>
        /// Start of the mapped view; every range check measures offsets from this address.
        /// </summary>
        private IntPtr baseAddress;

        /// <summary>
        /// Handle from CreateFile; a value of -1 marks a failed open.
        /// </summary>
        private IntPtr fileHandle;

        private IntPtr mappingHandle;

        /// <summary>
        /// Offset from baseAddress at which the parameterless ReadHeader reads next; each
        /// successful read advances it by the size of the struct read.
        /// </summary>
        private Int64 readOffset;

        /// <summary>
        /// Byte length of the file from GetFileSizeEx, the upper bound for both range checks.
        /// </summary>
        private Int64 fileSize;

        private ImageSectionHeader[] sectionHeaders;

        private ImageDataDirectory[] dataDirectories;

        public string Info1;

        public string Info2;

        /// <summary>
        /// Path of the file being parsed, set by GetHeaderInformation and added to ReadHeader's log
        /// message.
        /// </summary>
        public string FileName;

        /// <summary>
        /// Reports the native processor architecture, so a 32-bit process on 64-bit Windows still
        /// sees the 64-bit architecture.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetNativeSystemInfo")]
        internal static extern void GetNativeSystemInfo(ref SystemInfo p0);

        /// <summary>
        /// Returns -1 on failure rather than zero, which is why GetHeaderInformation compares
        /// against -1.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(
            string p0,
            EFileAccess p1,
            EFileShare p2,
            IntPtr p3,
            ECreationDisposition p4,
            EFileAttributes p5,
            IntPtr p6);

        /// <summary>
        /// Returns zero on failure; maximum size arguments of zero make the mapping as large as the
        /// file, and a null name leaves it unnamed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFileMapping", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFileMapping(
            IntPtr p0,
            IntPtr p1,
            FileMapProtection p2,
            uint p3,
            uint p4,
            [MarshalAs(UnmanagedType.LPTStr)] string p5);

        /// <summary>
        /// Offsets and length of zero map the whole mapping from its first byte; returns zero on
        /// failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(
            IntPtr p0,
            FileMapAccess p1,
            uint p2,
            uint p3,
            uint p4);

        [DllImport("kernel32", EntryPoint = "UnmapViewOfFile", SetLastError = true)]
        public static extern bool UnmapViewOfFile(IntPtr p0);

        [DllImport("kernel32", EntryPoint = "CloseHandle", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr p0);

        /// <summary>
        /// Writes the 64-bit file size into the referenced value; the returned success flag reports
        /// whether it did.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetFileSizeEx", SetLastError = true)]
        internal static extern bool GetFileSizeEx(IntPtr p0, ref Int64 p1);

        /// <summary>
        /// Maps the native architecture code to a platform: 0 gives X86, 9 gives X64, and every
        /// other code gives Unknown.
        /// </summary>
        public static PlatformInfo.ePlatform GetOSPlatform()
        {
            SystemInfo p0;
            p0 = default(SystemInfo);
            PeFileReader.GetNativeSystemInfo(ref p0);
            UInt16 architecture = p0.ProcessorArchitecture;
            PlatformInfo.ePlatform ePlatform;
            switch (architecture)
            {
                case 0:
                    ePlatform = PlatformInfo.ePlatform.X86;
                    break;
                case 9:
                    ePlatform = PlatformInfo.ePlatform.X64;
                    break;
                default:
                    ePlatform = PlatformInfo.ePlatform.Unknown;
                    break;
            }
            return ePlatform;
        }

        /// <summary>
        /// Asks IconHelper for the small icon of path a and stores it in the shared fileIcon before
        /// returning it. Because fileIcon is cleared first, any exception is logged and null is
        /// returned.
        /// </summary>
        public Icon GetFileIcon(string a)
        {
            PeFileReader.fileIcon = null;
            IconHelper iconHelper;
            try
            {
                iconHelper = new IconHelper();
                PeFileReader.fileIcon = iconHelper.GetIcon(a, StartupManager.IconSize.Small);
                iconHelper = null;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("GetFileIconPath | " + ex.Message);
            }
            return PeFileReader.fileIcon;
        }

        /// <summary>
        /// Walks every subkey of HKEY_CLASSES_ROOT\Installer\Products, looking for one whose
        /// ProductName equals a exactly (a case-sensitive string comparison) and which has a
        /// ProductIcon value. The loop does not stop at a match, so if several products share the
        /// name, the last one enumerated supplies the path. The result is the icon associated with
        /// that path, or null when nothing matched or extraction failed.
        /// </summary>
        public Icon GetProductIcon(string a)
        {
            string Path;
            Path = string.Empty;
            string subkey;
            subkey = "Installer\\Products";
            RegistryKey registryKey;
            registryKey = Registry.ClassesRoot.OpenSubKey(subkey);
            try
            {
                string[] subKeyNames;
                subKeyNames = registryKey.GetSubKeyNames();
                int num;
                num = 0;
                while (num < subKeyNames.Length)
                {
                    string name;
                    name = subKeyNames[num];
                    RegistryKey registryKey2;
                    registryKey2 = registryKey.OpenSubKey(name);
                    try
                    {
                        // The null checks come before each ToString, so a subkey without
                        // ProductName or ProductIcon is skipped instead of throwing.
                        if (registryKey2.GetValue("ProductName") != null && a == registryKey2.GetValue("ProductName").ToString() && registryKey2.GetValue("ProductIcon") != null)
                        {
                            Path = registryKey2.GetValue("ProductIcon").ToString();
                        }
                    }
                    finally
                    {
                        // Each subkey is disposed inside the loop, so only one is open at a time.
                        if (registryKey2 != null)
                        {
                            registryKey2.Dispose();
                        }
                    }
                    num++;
                }
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Dispose();
                }
            }
            Icon result;
            // An empty Path means no matching product with an icon value was found.
            if (!string.IsNullOrEmpty(Path))
            {
                try
                {
                    // ExtractAssociatedIcon throws for a path it cannot use, such as a missing
                    // file; the catch below turns that into null.
                    Icon icon = Icon.ExtractAssociatedIcon(Path);
                    if (icon != null)
                    {
                        result = icon;
                        return result;
                    }
                    result = null;
                    return result;
                }
                catch (Exception)
                {
                    result = null;
                    return result;
                }
            }
            result = null;
            return result;
        }

        public UInt64 GetUserValue1()
        {
            return this.userValue1;
        }

        public void SetUserValue1(UInt64 userValue1)
        {
            this.userValue1 = userValue1;
        }

        public UInt64 GetUserValue2()
        {
            return this.userValue2;
        }

        public void SetUserValue2(UInt64 userValue2)
        {
            this.userValue2 = userValue2;
        }

        public Int64 GetFileSize()
        {
            return this.fileSize;
        }

        public void SetFileSize(Int64 fileSize)
        {
            this.fileSize = fileSize;
        }

        public ImageFileHeader GetFileHeader()
        {
            return this.fileHeader;
        }

        public void SetFileHeader(ImageFileHeader fileHeader)
        {
            this.fileHeader = fileHeader;
        }

        public ImageOptionalHeader32 GetOptionalHeader()
        {
            return this.optionalHeader;
        }

        public void SetOptionalHeader(ImageOptionalHeader32 optionalHeader)
        {
            this.optionalHeader = optionalHeader;
        }

        public ImageSectionHeader[] GetSectionHeaders()
        {
            return this.sectionHeaders;
        }

        public void SetSectionHeaders(ImageSectionHeader[] sectionHeaders)
        {
            this.sectionHeaders = sectionHeaders;
        }

        public ImageDataDirectory[] GetDataDirectories()
        {
            return this.dataDirectories;
        }

        public void SetDataDirectories(ImageDataDirectory[] dataDirectories)
        {
            this.dataDirectories = dataDirectories;
        }

        /// <summary>
        /// Treats an absolute address as out of range when its distance from baseAddress exceeds
        /// fileSize. An address exactly fileSize bytes past the base still passes, which lets
        /// callers check the end of a read. Example: with fileSize 1024 and base B, B+1024 passes
        /// and B+1025 fails. Errors are logged and reported as in range.
        /// </summary>
        private bool IsOutOfRange(Int64 a)
        {
            bool result;
            result = false;
            try
            {
                Int64 num;
                num = a - this.baseAddress.ToInt64();
                if (num > this.fileSize)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("IsValidMemoryAddress | " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads a T at baseAddress + readOffset. Both the start and the end (start plus
        /// Marshal.SizeOf of T) must pass IsOutOfRange, otherwise default(T) comes back and
        /// readOffset is left unchanged. Callers can tell a failed read only by zeroed fields.
        /// Example: with readOffset 0, reading ImageDosHeader copies bytes 0 to 63 and leaves
        /// readOffset at 64.
        /// </summary>
        private T ReadHeader<T>()
        {
            T header;
            header = default(T);
            try
            {
                long num;
                num = this.baseAddress.ToInt64() + this.readOffset;
                if (this.IsOutOfRange(num))
                {
                    return header;
                }
                else
                {
                    int num2;
                    num2 = Marshal.SizeOf(typeof(T));
                    if (this.IsOutOfRange(num + num2))
                    {
                        return header;
                    }
                    else
                    {
                        byte[] array;
                        array = new byte[Marshal.SizeOf(typeof(T))];
                        // The bytes are copied out of the mapped view first, so the marshalling
                        // below works on managed memory.
                        Marshal.Copy((IntPtr)num, array, 0, num2);
                        GCHandle gCHandle;
                        // The array must be pinned for AddrOfPinnedObject to give a stable address
                        // to PtrToStructure.
                        gCHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
                        header = (T)Marshal.PtrToStructure(gCHandle.AddrOfPinnedObject(), typeof(T));
                        gCHandle.Free();
                        // Advancing by the struct size lets consecutive calls read consecutive
                        // structures.
                        this.readOffset += Marshal.SizeOf(typeof(T));
                        array = null;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("ReadHeader without parameter | " + ex.Message + ",FileName=" + this.FileName);
            }
            return header;
        }

        /// <summary>
        /// Reads a T from absolute address a without touching readOffset; a zero address gives
        /// default(T).
        /// </summary>
        private T ReadHeader<T>(IntPtr a)
        {
            T header;
            header = default(T);
            try
            {
                int num;
                num = Marshal.SizeOf(typeof(T));
                if (a.ToInt64() == 0L)
                {
                    return header;
                }
                else
                {
                    byte[] array;
                    array = new byte[num];
                    long num2;
                    // Bytes left after the read: fileSize minus (offset of a plus size of T).
                    // Example: fileSize 100, a at base+90 and a 20-byte T give -10, so nothing is
                    // copied and default(T) is returned.
                    num2 = this.fileSize - (a.ToInt64() - this.baseAddress.ToInt64() + num);
                    if (num2 >= 0L)
                    {
                        Marshal.Copy(a, array, 0, num);
                        GCHandle gCHandle;
                        gCHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
                        header = (T)Marshal.PtrToStructure(gCHandle.AddrOfPinnedObject(), typeof(T));
                        gCHandle.Free();
                    }
                    array = null;
                }
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("ReadHeader with parameter | " + ex.Message);
            }
            return header;
        }

        /// <summary>
        /// Opens path a, maps it read-only and classifies it by the Machine field of its COFF
        /// header: X64 or X86 for the two recognised codes, Unknown for any other code and for
        /// every failure along the way. The handles and the view are kept in fields and are not
        /// released here, early returns included. The handle fields are set to zero at the start,
        /// so ReleaseHandles must be called before the instance parses another file.
        /// </summary>
        public PlatformInfo.eFilePlateform GetHeaderInformation(string a)
        {
            PlatformInfo.eFilePlateform result;
            PlatformInfo.eFilePlateform eFilePlateform = PlatformInfo.eFilePlateform.Unknown;
            this.fileHandle = IntPtr.Zero;
            this.mappingHandle = IntPtr.Zero;
            try
            {
                this.FileName = a;
                string fileName;
                fileName = this.FileName;
                // Generic read access with shared read and write lets files in use elsewhere be
                // inspected; OpenExisting makes a missing path fail here.
                this.fileHandle = PeFileReader.CreateFile(fileName, EFileAccess.GenericRead, EFileShare.Read | EFileShare.Write, IntPtr.Zero, ECreationDisposition.OpenExisting, (EFileAttributes)0u, IntPtr.Zero);
                if (this.fileHandle.ToInt32() == -1)
                {
                    result = eFilePlateform;
                }
                else
                {
                    // fileSize has to be set before any read, because every range check depends on
                    // it.
                    PeFileReader.GetFileSizeEx(this.fileHandle, ref this.fileSize);
                    // An empty file cannot be mapped with a size of zero, so it ends here as
                    // Unknown.
                    this.mappingHandle = PeFileReader.CreateFileMapping(this.fileHandle, IntPtr.Zero, FileMapProtection.PageReadonly, 0u, 0u, null);
                    if (this.mappingHandle == IntPtr.Zero)
                    {
                        result = eFilePlateform;
                    }
                    else
                    {
                        this.baseAddress = PeFileReader.MapViewOfFile(this.mappingHandle, FileMapAccess.FileMapRead, 0u, 0u, 0u);
                        if (this.baseAddress == IntPtr.Zero)
                        {
                            result = eFilePlateform;
                        }
                        else if (this.baseAddress.ToInt64() != 0L)
                        {
                            // readOffset is reset so the DOS header is read from the start of the
                            // mapping, also when the instance is reused for another file.
                            this.readOffset = 0L;
                            this.dosHeader = this.ReadHeader<PeFileReader.ImageDosHeader>();
                            // The DOS header must carry the executable signature. A file shorter
                            // than 64 bytes also ends here, because ReadHeader then returns a
                            // zeroed struct.
                            if (this.dosHeader.e_magic != 23117)
                            {
                                result = eFilePlateform;
                            }
                            else
                            {
                                long addr;
                                // e_lfanew is a file offset; adding the base gives the address of
                                // the PE signature, and the 4-byte read is allowed only when its
                                // end stays within the file.
                                addr = this.dosHeader.e_lfanew + this.baseAddress.ToInt64();
                                if (this.IsOutOfRange(addr + Marshal.SizeOf(typeof(uint))))
                                {
                                    return eFilePlateform;
                                }
                                uint magic;
                                magic = (uint)Marshal.ReadInt32((IntPtr)addr);
                                // The 4 bytes at e_lfanew must be the PE signature, or the file is
                                // not treated as a PE image.
                                if (magic != 17744u)
                                {
                                    result = eFilePlateform;
                                }
                                else
                                {
                                    // Setting readOffset past the 4-byte signature makes the next
                                    // read land on the COFF file header.
                                    this.readOffset = this.dosHeader.e_lfanew + Marshal.SizeOf(typeof(uint));
                                    this.fileHeader = this.ReadHeader<PeFileReader.ImageFileHeader>();
                                    // A header that could not be read leaves Machine at zero,
                                    // which matches neither code and so reports Unknown.
                                    if (this.fileHeader.Machine == 34404)
                                    {
                                        eFilePlateform = PlatformInfo.eFilePlateform.X64;
                                    }
                                    else if (this.fileHeader.Machine == 332)
                                    {
                                        eFilePlateform = PlatformInfo.eFilePlateform.X86;
                                    }
                                    result = eFilePlateform;
                                }
                            }
                        }
                        else
                        {
                            result = eFilePlateform;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the parse is logged and reported as Unknown; handles opened
                // before it stay in the fields for ReleaseHandles.
                cGlobal.oLogger.WriteLog("GetHeaderInformation | " + ex.Message);
                result = eFilePlateform;
            }
            return result;
        }

        /// <summary>
        /// Unmaps the view and closes the mapping and file handles that GetHeaderInformation left
        /// open, skipping any field that is zero. The fields keep their values afterwards, so a
        /// second call before the next parse repeats the same calls.
        /// </summary>
        public void ReleaseHandles()
        {
            if (this.baseAddress != IntPtr.Zero)
            {
                PeFileReader.UnmapViewOfFile(this.baseAddress);
            }
            if (this.baseAddress != IntPtr.Zero)
            {
                PeFileReader.CloseHandle(this.baseAddress);
            }
            if (this.mappingHandle != IntPtr.Zero)
            {
                PeFileReader.CloseHandle(this.mappingHandle);
            }
            if (this.fileHandle != IntPtr.Zero)
            {
                PeFileReader.CloseHandle(this.fileHandle);
            }
        }

        /// <summary>
        /// Starts with no file: handles, base address, offset and size are all zero and the strings
        /// are empty, so ReleaseHandles on a fresh instance makes no calls.
        /// </summary>
        public PeFileReader()
        {
            this.userValue1 = 0uL;
            this.userValue2 = 0uL;
            this.baseAddress = IntPtr.Zero;
            this.fileHandle = IntPtr.Zero;
            this.mappingHandle = IntPtr.Zero;
            this.readOffset = 0L;
            this.fileSize = 0L;
            this.Info1 = string.Empty;
            this.Info2 = string.Empty;
            this.FileName = string.Empty;
        }
    }
}
