using Microsoft.Win32;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace ScanEngine.PE
{
    using mPUG;
    using YBY;
    using PlatformTypes = WPyl.LPya;

    /// <summary>
    /// Reads the DOS header, PE signature and file header of one executable through a read-only
    /// memory-mapped view, and also fetches small icons. One instance holds one file's handles at a
    /// time: GetHeaderInformation opens them and Clear releases them.
    /// </summary>
    public class PEFile
    {
        #region VARIABLES - String
        public string
            DisplayName = string.Empty,     //FIELD  - PropertyDisplayName
            IconDisplayName = string.Empty, //FIELD  - PropertyIconDisplayName
            FilePath = string.Empty;        //FIELD  - FilePath
        #endregion VARIABLES        
        #region VARIABLES - Primitive
        private ulong
            virtualSizeOfImage = 0,  //PROPERTY - VirtualSizeOfImage
            entryPointRva = 0 ;      //PROPERTY - EntryPointRVA
        /// <summary>
        /// Set by GetHeaderInformation and still open after it returns on any path; Clear releases
        /// them. fileMapStart is the base of the view, and header addresses are bounded by
        /// fileMapStart plus fileSize.
        /// </summary>
        private IntPtr
            fileMapStart = IntPtr.Zero,    //VARIABLE - pFileMapStart
            fileHandle = IntPtr.Zero,      //VARIABLE - hFile
            fileMapHandle = IntPtr.Zero ;  //VARIABLE - pFileMap          
        /// <summary>
        /// lastHeaderOffset is the file offset of the next sequential ReadHeader&lt;T&gt;() and
        /// advances by the size of each struct read. Example: with e_lfanew = 0x80 the signature
        /// sits at 0x80 and the file header is read at 0x84. Afterwards the offset is 0x98 (0x84 +
        /// 20), where the optional header begins. fileSize comes from GetFileSizeEx and bounds
        /// every read.
        /// </summary>
        private long
            lastHeaderOffset = 0,    //VARIABLE - LastHeaderOffset
            fileSize = 0 ;           //VARIABLE - FileSize          
        #endregion
        #region VARIABLES - Class
        private IMAGE_DOS_HEADER
            imageDosHeader ;                 //VARIABLE - ImageDosHeader

        private IMAGE_FILE_HEADER
            imageFileHeader ;                //VARIABLE - ImageFileHeader         

        private IMAGE_OPTIONAL_HEADER32
            imageOptionalHeader32 ;          //VARIABLE - ImageOptionalHeader32
         
        private IMAGE_SECTION_HEADER[]
            imageSectionHeaders ;            //VARIABLE - ImageSectionHeaders

        private IMAGE_RESOURCE_DIRECTORY_ENTRY[]
            imageResourceDirectoryEntries ;  //VARIABLE - ImageResDirEntry

        /// <summary>
        /// Static, so every instance shares it. GetFileIcon both writes and returns it, so a call
        /// on one instance replaces the icon another call just obtained.
        /// </summary>
        public static System.Drawing.Icon
            ExtractedIcon ;                  //VARIABLE - ExtractedIcon
        #endregion VARAIBLES

        #region DLLImports - Kernel32
        /// <summary>
        /// The native variant lets a 32-bit process on 64-bit Windows see the machine's own
        /// architecture instead of the emulated one.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern void GetNativeSystemInfo(ref SYSTEM_INFO p);        

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(
                      string lpFileName,
                      EFileAccess dwDesiredAccess,
                      EFileShare dwShareMode,
                      IntPtr lpSecurityAttributes,
                      ECreationDisposition dwCreationDisposition,
                      EFileAttributes dwFlagsAndAttributes,
                      IntPtr hTemplateFile
        ); // END METHOD

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFileMapping(
                      IntPtr hFile,
                      IntPtr lpFileMappingAttributes,
                      FileMapProtection flProtect,
                      uint dwMaximumSizeHigh,
                      uint dwMaximumSizeLow,
                      [MarshalAs(UnmanagedType.LPTStr)] string lpName
        ); // END METHOD

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(
                      IntPtr hFileMappingObject,
                      FileMapAccess dwDesiredAccess,
                      uint dwFileOffsetHigh,
                      uint dwFileOffsetLow,
                      uint dwNumberOfBytesToMap
        ); // END METHOD

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool UnmapViewOfFile(IntPtr lpBaseAddress); // END METHOD

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hHandle); // END METHOD

        /// <summary>
        /// The size comes back as a 64-bit value, so files over 4 GB report their full length.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetFileSizeEx(
                      IntPtr hFile,
                      ref long lpFileSize
            ); // END METHOD
        #endregion

        #region Structs
        /// <summary>
        /// Mirrors the native SYSTEM_INFO layout. The reserved ushort fills the second half of the
        /// architecture word, and the IntPtr and UIntPtr fields let one struct fit both 32- and
        /// 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SYSTEM_INFO
        {
            public ushort processorArchitecture;
            public ushort reserved;
            public uint pagesize;
            public IntPtr minimumApplicationAddress;
            public IntPtr maximumApplicationAddress;
            public UIntPtr activeProcessorMask;
            public uint numberOfProcessors;
            public uint processorType;
            public uint allocationgranularity;
            public ushort processorLevel;
            public ushort processorRevision;
        }

        /// <summary>
        /// The uint base is required because GenericRead is 0x80000000, which does not fit in an
        /// int.
        /// </summary>
        [FlagsAttribute]
        public enum EFileAccess : uint
        {
            //
            // Standard Section
            //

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
            // Generic Section
            //

            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000,

        }

        [FlagsAttribute]
        public enum EFileShare
        {
            None = 0x00000000,
            Read = 0x00000001,
            Write = 0x00000002,
            Delete = 0x00000004
        }

        public enum ECreationDisposition
        {
            New = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5
        }

        /// <summary>
        /// The uint base is required for Write_Through, 0x80000000.
        /// </summary>
        [FlagsAttribute]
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
        /// The protection given to a mapping must allow the access later requested from
        /// MapViewOfFile, so PageReadonly pairs with FileMapRead.
        /// </summary>
        [FlagsAttribute]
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

        [FlagsAttribute]
        public enum FileMapAccess : uint
        {
            FileMapCopy = 0x0001,
            FileMapWrite = 0x0002,
            FileMapRead = 0x0004,
            FileMapAllAccess = 0x001f,
            FileMapExecute = 0x0020,
        } 

        /// <summary>
        /// There is no StructLayout attribute, but C# structs default to sequential layout. The 30
        /// ushorts take 60 bytes, so e_lfanew lands at offset 60 without padding and the struct
        /// marshals as 64 bytes.
        /// </summary>
        [Serializable]
        public struct IMAGE_DOS_HEADER
        {      // DOS .EXE header            
            public ushort e_magic ;      // Magic number
            public ushort e_cblp ;       // Bytes on last page of file
            public ushort e_cp ;         // Pages in file
            public ushort e_crlc ;       // Relocations
            public ushort e_cparhdr ;    // Size of header in paragraphs
            public ushort e_minalloc ;   // Minimum extra paragraphs needed
            public ushort e_maxalloc ;   // Maximum extra paragraphs needed
            public ushort e_ss ;         // Initial (relative) SS value
            public ushort e_sp ;         // Initial SP value
            public ushort e_csum ;       // Checksum
            public ushort e_ip ;         // Initial IP value
            public ushort e_cs ;         // Initial (relative) CS value
            public ushort e_lfarlc ;     // File address of relocation table
            public ushort e_ovno ;       // Overlay number
            public ushort e_res_0 ;      // Reserved words
            public ushort e_res_1 ;
            public ushort e_res_2 ;
            public ushort e_res_3 ;
            public ushort e_oemid ;      // OEM identifier (for e_oeminfo)
            public ushort e_oeminfo ;    // OEM information; e_oemid specific
            public ushort e_res2_0 ;     // Reserved words
            public ushort e_res2_1 ;
            public ushort e_res2_2 ;
            public ushort e_res2_3 ;
            public ushort e_res2_4 ;
            public ushort e_res2_5 ;
            public ushort e_res2_6 ;
            public ushort e_res2_7 ;
            public ushort e_res2_8 ;
            public ushort e_res2_9 ;

            public uint e_lfanew ;       // File address of new exe header
        } // END STRUCTURE        

        /// <summary>
        /// 20 bytes, the size of the file header that follows the four signature bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IMAGE_FILE_HEADER
        {    // Img - FILE_HEADER            
            public ushort Machine ;               // WORD
            public ushort NumberOfSections ;      // WORD            
            public uint TimeDateStamp ;           // DWORD
            public uint PointerToSymbolTable ;
            public uint NumberOfSymbols ;
            public ushort SizeOfOptionalHeader ;
            public ushort Characteristics ;
        } // END STRUCTURE

        /// <summary>
        /// 96 bytes, covering only the fixed part of the 32-bit optional header. The data
        /// directories that follow it on disk are not included. A 64-bit image's optional header
        /// has an eight-byte ImageBase and no BaseOfData, so it does not fit this layout.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]      // Img - OPTIONAL_HEADER32
        public struct IMAGE_OPTIONAL_HEADER32
        {
            public ushort Magic ;                 // WORD
            public byte MajorLinkerVersion ;      // BYTE
            public byte MinorLinkerVersion ;      // BYTE
            public uint CodeSize ;                // DWORD
            public uint InitializedDataSize ;
            public uint UninitializedDataSize ;
            public uint EntryPointRVA ;
            public uint BaseOfCode ;
            public uint BaseOfData ;
            public uint ImageBase ;
            public uint SectionAlignment ;
            public uint FileAlignment ;
            public ushort OSMajor ;
            public ushort OSMinor ;
            public ushort UserMajor ;
            public ushort UserMinor ;
            public ushort SubSysMajor ;
            public ushort SubSysMinor ;
            public uint Reserved1 ;
            public uint ImageSize ;               // DWORD
            public uint HeaderSize ;
            public uint Checksum ;
            public ushort SubSystem ;
            public ushort DLLFlags ;
            public uint StackReserveSize ;
            public uint StackCommitSize ;
            public uint HeapReserveSize ;
            public uint HeapCommitSize ;
            public uint LoaderFlags ;
            public uint NumberOfRvaAndSizes ;
        } // END STRUCTURE        

        /// <summary>
        /// Under the default ANSI charset, Name marshals as 8 one-byte chars, making the struct 40
        /// bytes.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IMAGE_SECTION_HEADER
        {  // Img - SECTION_HEADER
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] Name ;                  // Name[IMAGE_SIZEOF_SHORT_NAME]  // BYTE[8]
            public uint VirtualSize ;
            public uint RelativeVirtualAddress ;
            public uint RawDataSize ;
            public uint RawDataPointer ;
            public uint RelocationsPointer ;
            public uint LinenumbersPointer ;
            public ushort NumberOfRelocations ;
            public ushort NumberOfLinenumbers ;
            public uint Characteristics ;
        } // END STRUCTURE     

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IMAGE_RESOURCE_DIRECTORY_ENTRY
        { // Img - RESOURCE_DIRECTORY
            public uint Id ;         // DWORD
            public uint Size ;       // Size or offset
        } // END STRUCTURE
        #endregion STRUCTS
              
        #region Methods            
        //METHOD - GetPlatform
        //         Method Type - Function
        //RETURN - WPyl.LPya.ePlatform
        //PARAM  - None
        public static PlatformTypes.ePlatform GetPlatform()
        {
            // Reports the machine's architecture rather than the process's. 0 and 9 are the
            // Windows codes for x86 and x64 processors; any other code gives Unknown.
            SYSTEM_INFO h = new SYSTEM_INFO();

            //# STEP 1 - Get Native System Info
            GetNativeSystemInfo(ref h);

            // # END STEP

            //# STEP 2 - Check Value & Update
            switch (h.processorArchitecture)
            {
                case 0: { return PlatformTypes.ePlatform.X86; }
                case 9: { return PlatformTypes.ePlatform.X64; }

                default: { return PlatformTypes.ePlatform.Unknown; }
            } // END SWITCH CASE            
            //# END STEP
        }
        
        //METHOD - GetFileIconPath
        //         Method Type - Function
        //RETURN - System.Drawing.Icon
        //PARAM  - filePath (string)
        public Icon GetFileIcon(string filePath)
        {            
            //STEP - Extract Icon info
            ExtractedIcon = null;

            // Any exception is logged and null is returned. The shared field was cleared just
            // before, so an earlier file's icon is never handed back.
            try
            {
                mPUG.oPUA iconHelper = new mPUG.oPUA();
                ExtractedIcon = iconHelper.LPUf(filePath,
                            ScanEngine.StartupManager.IconSize.Small);
            }
            catch (Exception Ex)
            {
                YBY.OB3.cBM("GetFileIconPath | " + Ex.Message);
            }
            // # END STEP

            //STEP - Return
            return ExtractedIcon;
            //# END STEP
        }

        //METHOD - GetProductIcon
        //         Method Type - Function
        //RETURN - System.Drawing.Icon
        //PARAM  - productName (string)
        public Icon GetProductIcon(string productName)
        {
            //# STEP 1 - From <HKEY_CLASSES_ROOT\Installer\Products>
            #region Extract icon info
            string szIconPath = "";
            // Scans every product key under HKEY_CLASSES_ROOT\Installer\Products. It keeps the
            // ProductIcon of the last key whose ProductName equals productName exactly, an
            // ordinal, case-sensitive match, because the loop does not stop at the first match.
            string LocalSubKey = @"Installer\Products";

            using (RegistryKey hive = Registry.ClassesRoot.OpenSubKey(LocalSubKey))
            {
                String[] keys = hive.GetSubKeyNames();

                foreach (String key in keys)
                {
                    using (RegistryKey
                        subKey = hive.OpenSubKey(key))
                    {
                        // ProductName is tested for null before ToString is called on it. A
                        // matching key without ProductIcon leaves any earlier match in place.
                        if (subKey.GetValue("ProductName") != null && productName == subKey.GetValue("ProductName").ToString())
                            if (subKey.GetValue("ProductIcon") != null)
                            {
                                szIconPath = subKey.GetValue("ProductIcon").ToString();
                            } // END IF INNER NESTED
                    } // END SCOPE
                } // END EACH LOOP
            } // END SCOPE
            #endregion

            //STEP - Extract icon via icon-name (original name)
            if (!string.IsNullOrEmpty(szIconPath))
            {
                // Null comes back when no product matched, when the match had no icon path, or
                // when extraction throws, for example because the path no longer exists.
                try
                {
                    if (System.Drawing.Icon.ExtractAssociatedIcon(szIconPath) != null)
                    {
                        return System.Drawing.Icon.ExtractAssociatedIcon(szIconPath);
                    } // END IF
                    else
                        return null;
                } // END TRY BLOCK
                catch (Exception)
                {
                    return null;
                } // END CATCH BLOCK                
            }
            else
                return null;
            // # END STEP
        }

        #region PropertySet
        #region PropertyGetSet
        //FIELD  - VirtualSizeOfImage
        public ulong VirtualSizeOfImage
        {
            get
            {
                ulong value = virtualSizeOfImage;
                return value;
            }
            set
            {
                virtualSizeOfImage = value;
            }
        }

        //FIELD  - EntryPointRVA
        public ulong EntryPointRVA
        {
            get
            {
                ulong value = entryPointRva;
                return value;
            }
            set
            {
                entryPointRva = value;
            }
        }

        //FIELD  - FileSize
        public long FileSize
        {
            get
            {
                long value = fileSize;
                return value;
            }
            set
            {
                fileSize = value;
            }
        }

        //FIELD  - ImageFileHeader
        public IMAGE_FILE_HEADER ImageFileHeader
        {
            get
            {
                IMAGE_FILE_HEADER value = imageFileHeader;
                return value;
            }
            set
            {
                imageFileHeader = value;
            }
        }

        //FIELD  - ImageOptionalHeader32
        public IMAGE_OPTIONAL_HEADER32 ImageOptionalHeader32
        {
            get
            {
                IMAGE_OPTIONAL_HEADER32 value = imageOptionalHeader32;
                return value;
            }
            set
            {
                imageOptionalHeader32 = value;
            }
        }

        //FIELD  - ImageSectionHeaders
        public IMAGE_SECTION_HEADER[] ImageSectionHeaders
        {
            get
            {
                IMAGE_SECTION_HEADER[] value = imageSectionHeaders;
                return value;
            }
            set
            {
                imageSectionHeaders = value;
            }
        }

        //FIELD  - ImageResDirEntry
        public IMAGE_RESOURCE_DIRECTORY_ENTRY[] ImageResourceDirectoryEntries
        {
            get
            {
                IMAGE_RESOURCE_DIRECTORY_ENTRY[] value = imageResourceDirectoryEntries;
                return value;
            }
            set
            {
                imageResourceDirectoryEntries = value;
            }
        }
        #endregion PRopertyGetSet
        #endregion PropertySet

        //METHOD - IsBeyondFileEnd
        //         Method Type - Function
        //RETURN - bool (true when the address lies past the end of the mapped file)
        //PARAM  - (long) address, Pointer to process memory address
        private bool IsBeyondFileEnd(long address)
        {
            // Compares the address's offset into the view with fileSize. An address exactly at the
            // end is not beyond it, so a read that ends on the last byte passes. With fileSize
            // 1024, a 20-byte read at offset 1004 checks offset 1024 and is allowed. If an
            // exception occurs, false is returned.
            bool isBeyond = false;

            try
            {
                long offset = (address - fileMapStart.ToInt64());

                //STEP - Check if address is outside of the File Size range
                if (offset > fileSize)
                    isBeyond = true;
                //# END STEP 
            } // END TRY BLOCK
            catch (Exception Ex)
            {
                YBY.OB3.cBM("IsValidMemoryAddress | " + Ex.Message);
            } // END CATCH BLOCK

            return isBeyond;
        }

        //METHOD - ReadHeader(without Parameter)
        //         Method Type - Function, Generic read from File's Headers
        //RETURN - Struct (T)
        //PARAM - None
        private T ReadHeader<T>()
        {
            // Reads T at fileMapStart + lastHeaderOffset and advances the offset by T's size, so
            // the order of calls must match the order of the structs in the file. An out-of-range
            // or failed read returns default(T) with every field zero and leaves the offset
            // unchanged. A caller therefore cannot tell a failed read from a zeroed header.
            var value = default(T);

            try
            {
                //# STEP 1 - Locate StartPointer <in ImageFile>
                long ptr = fileMapStart.ToInt64() + lastHeaderOffset;

                //>> Check if Address is within the file
                if (IsBeyondFileEnd(ptr))
                    return value;
                // # END STEPS
                int TSizeOf = Marshal.SizeOf(typeof(T));

                // The end of the struct is checked as well as its start, so Marshal.Copy never
                // reads past the file's last byte.
                if (IsBeyondFileEnd(ptr + TSizeOf))
                    return value;
                // # END STEPS

                //STEP 2 - Copy bytes into managed array
                byte[] byteArray = new byte[Marshal.SizeOf(typeof(T))];
                //# END STEP

                //STEP 3 - Copy marshalled memory into new array
                Marshal.Copy((IntPtr)ptr, byteArray, 0, TSizeOf);
                //# END

                //STEP 4 - Convert to struct & marshal data into new array
                GCHandle h = GCHandle.Alloc(byteArray, GCHandleType.Pinned);

                //HEADER - Convert & Set
                value = (T)Marshal.PtrToStructure(
                            h.AddrOfPinnedObject(), typeof(T));

                //Free GCHandle memory
                h.Free();
                //# END STEP

                //STEP 5 - Update Offset[LastHeaderOffset] & clear
                lastHeaderOffset += Marshal.SizeOf(typeof(T));

                //>> Clear Reference
                byteArray = null;
                //# END STEP
            }
            catch (Exception Ex)
            {
                YBY.OB3.cBM("ReadHeader without parameter | "
                             + Ex.Message + ",FileName=" + FilePath);
            }

            return value;
        }

        //METHOD - ReadHeader(with Parameter)
        //         Method Type - Function, Generic read from File's Headers
        //RETURN - Struct (T)
        //PARAM - IntPtr (address/location of headers)
        private T ReadHeader<T>(IntPtr ptr)
        {
            // Reads T at an absolute address inside the view and never touches lastHeaderOffset. A
            // zero address returns default(T). remaining is the count of file bytes left after the
            // struct: with fileSize 1024, a 40-byte read at offset 984 leaves 0 and is allowed,
            // while one at offset 990 leaves -6 and yields default(T).
            var value = default(T);

            try
            {
                int byteSize = Marshal.SizeOf(typeof(T));
                if (ptr.ToInt64() == 0)
                    return value;

                //STEP 1 - Copy bytes into managed array
                byte[] byteArray = new byte[byteSize];
                //# END STEP

                //STEP 2 - Check if start-location is above file-limit
                long remaining = fileSize
                          - (ptr.ToInt64() - fileMapStart.ToInt64() + byteSize);

                //>> If not, Read current file static headers...
                if (remaining >= 0)
                {
                    //STEP 3 - Copy marshalled memory into new array
                    Marshal.Copy(ptr,
                                byteArray, 0,
                                byteSize);
                    //# END STEP

                    //STEP 4 - Convert to struct & marshal data into new array
                    GCHandle h = GCHandle.Alloc(byteArray, GCHandleType.Pinned);

                    //HEADER - Convert & Set
                    value = (T)Marshal.PtrToStructure(
                                h.AddrOfPinnedObject(), typeof(T));

                    //Free GCHandle memory
                    h.Free();
                    //# END STEP
                } // END CHECK OFFSET - InnerNestedIF
            } // END TRY
            catch (Exception Ex)
            {
                YBY.OB3.cBM("ReadHeader with parameter | "
                             + Ex.Message);
            } // END CATCH BLOCK

            return value;
        }

        //METHOD - GetHeaderInformation
        //         Method Type - Function
        //         Return - P/Invoke
        //RETURN - WPyl.LPya.eFilePlateform
        //PARAM  - filePath (string)
        public PlatformTypes.eFilePlateform GetHeaderInformation(string filePath)
        {
            //# STEP 0 - Initialise Enum
            PlatformTypes.eFilePlateform ePlatform = PlatformTypes.eFilePlateform.Unknown;
            //# END STEP

            //STEP 1 - Basic Variables
            fileHandle = IntPtr.Zero;
            // These fields are overwritten without closing earlier values, so Clear must run
            // between two calls on one instance. Every return below leaves the handle, mapping and
            // view open for Clear. Mapping and view sizes of 0 cover the whole file. A zero-length
            // file cannot be mapped, so it stops at the mapping check with Unknown. The DOS header
            // is always read from offset 0. Only AMD64 and i386 machine types give a platform;
            // anything else, or any failed step, gives Unknown.
            fileMapHandle = IntPtr.Zero;
            //# END STEP

            try
            {
                //STEP 2 - Save file path                
                FilePath = filePath;
                //# END STEP

                //STEP 3 - Get handle of module-file
                string szCFPath = FilePath;
                // Read access with read and write sharing lets the open succeed on files other
                // processes hold open for reading or writing. Failure returns INVALID_HANDLE_VALUE
                // (-1), not zero, which is why the check below compares with -1.
                fileHandle = CreateFile(szCFPath,
                                  EFileAccess.GenericRead,
                                  EFileShare.Read | EFileShare.Write,
                                  IntPtr.Zero,
                                  ECreationDisposition.OpenExisting,
                                  (EFileAttributes)0,
                                  IntPtr.Zero);
                //# END STEP

                //STEP 4 - Check if (hFile) is (-1)
                if (fileHandle.ToInt32() == -1)
                    return ePlatform;
                //# END STEP

                //STEP 5 - Get File Size
                GetFileSizeEx(fileHandle, ref fileSize);
                //# END STEP

                //STEP 6 - Allocate File-Map
                fileMapHandle = CreateFileMapping(fileHandle,
                                         IntPtr.Zero,
                                         FileMapProtection.PageReadonly,
                                         (uint)0,
                                         (uint)(0),
                                         null);

                //STEP 7 - Check if allocation successful
                if (fileMapHandle == IntPtr.Zero)
                    return ePlatform;
                //# END STEP

                //# STEP 8 - Locate base & start address for view-of-file
                fileMapStart = MapViewOfFile(fileMapHandle,
                                     FileMapAccess.FileMapRead,
                                    (uint)0, (uint)0, (uint)0);

                //STEP 9 - Check if view is binded
                if (fileMapStart == IntPtr.Zero) return ePlatform;
                //# END STEP

                //# STEP 10 - Check if View is binded-successfully
                //>> Based on start address(memory view address) ..
                if (fileMapStart.ToInt64() != 0)
                {
                    // # STEP 11 - Retrieve DOS header
                    lastHeaderOffset = 0;
                    imageDosHeader = ReadHeader<IMAGE_DOS_HEADER>();

                    //STEP 12 - Check DOS signature 'MZ'
                    if (imageDosHeader.e_magic != 0x5A4D)
                        return ePlatform;
                    //# END STEP

                    //>> (hModule + e_lfanew offset)...
                    long peHeaderAddress = imageDosHeader.e_lfanew + fileMapStart.ToInt64();

                    // e_lfanew is the file offset of the signature, and its four bytes must lie
                    // inside the file before ReadInt32 touches them. Read as a little-endian uint,
                    // 'P','E',0,0 gives 0x00004550, just as 'M','Z' gives 0x5A4D.
                    if (IsBeyondFileEnd(peHeaderAddress + Marshal.SizeOf(typeof(uint))))
                        return ePlatform;
                    //# END STEP

                    //STEP 13 - Get value of PE Locator in file... (e_lfanew)                        
                    uint uiHeaderValue = (uint)Marshal.ReadInt32((IntPtr)peHeaderAddress);
                    //# END STEP

                    //>> IMAGE_NT_SIGNATURE = 0x00004550, PE00 / PE\0\0 (Win32)                    
                    //STEP 14 - Check if signature is ' PE\0\0 '
                    if (uiHeaderValue != 0x00004550)
                        return ePlatform;
                    //# END STEP

                    //STEP 15 - Update LastHeaderOffset (SizeOf uint - PE\0\0)
                    lastHeaderOffset = imageDosHeader.e_lfanew + Marshal.SizeOf(typeof(uint));
                    //# END STEP

                    //STEP 16 - Retrieve File header
                    imageFileHeader = ReadHeader<IMAGE_FILE_HEADER>();
                    //# END STEP

                    //>> IMAGE_FILE_MACHINE_AMD64 = 0x8664 // AMD64 (K8)                                        
                    if (imageFileHeader.Machine == 0x8664)
                    {
                        ePlatform = PlatformTypes.eFilePlateform.X64;
                    } // END IF
                    //>> IMAGE_FILE_MACHINE_I386 = 0x14c // Intel 386.
                    else if (imageFileHeader.Machine == 0x14c)
                    {
                        ePlatform = PlatformTypes.eFilePlateform.X86;
                    } // END IF
                } // END IF
                // # END STEP #10
            } // END TRY
            catch (Exception Ex)
            {
                // The exception is logged and the platform set so far is returned, which is
                // Unknown unless the machine type was already matched.
                YBY.OB3.cBM("GetHeaderInformation | " + Ex.Message);
            } // END CATCH BLOCK

            return ePlatform;
        }

        //METHOD - Clear
        //         Method Type - Function
        //RETURN - None
        //PARAM  - None
        public void Clear()
        {
            // Releases what GetHeaderInformation left open, unmapping the view before the mapping
            // and file handles are closed.
            if (fileMapStart != IntPtr.Zero)
                UnmapViewOfFile(fileMapStart);
            if (fileMapStart != IntPtr.Zero)
                CloseHandle(fileMapStart);

            if (fileMapHandle != IntPtr.Zero)
                CloseHandle(fileMapHandle);
            if (fileHandle != IntPtr.Zero)
                CloseHandle(fileHandle);
        }        
        #endregion FUNCTIONS
    } // END CLASS
} // END NAMESPACE
