using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ScanDll
{
    /// <summary>
    /// The scanner's side of PeFileReader: it reads filePath with a managed stream (no file mapping),
    /// decodes the headers into the same fields, and tells cScanFile whether the file is packed, a
    /// setup, has an overlay or self-writing code, and which bytes to sign.
    /// </summary>
    public partial class PeFileReader
    {
        private const uint IMAGE_SCN_CNT_CODE = 0x00000020;
        private const uint IMAGE_SCN_MEM_EXECUTE = 0x20000000;
        private const uint IMAGE_SCN_MEM_WRITE = 0x80000000;
        private const int IMAGE_DIRECTORY_ENTRY_SECURITY = 4;
        private const int BlockSize = 1024;

        private byte[] fileBytes = new byte[0];
        private int entryPointSection = -1;

        /// <summary>The file to read; the same value as FileName.</summary>
        public string filePath
        {
            get { return this.FileName; }
            set { this.FileName = value; }
        }

        public bool Overlay;
        public bool Packed;
        public bool Setup;
        public bool SelfWriteCode;
        public bool EPNotInSections;

        /// <summary>Packed, yet the file is as large as its image in memory, as an unpacked dump is.</summary>
        public bool PackedEqualSize;

        /// <summary>Raw size of the section that holds the entry point (0 when none does).</summary>
        public UInt32 SizeOfRawData;

        public UInt32 IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
        public UInt32 IMAGE_DIRECTORY_ENTRY_SECURITY_Size;

        /// <summary>Filled by GetEntryPointBlock.</summary>
        public byte[] Entrypointbyte;

        /// <summary>
        /// Reads filePath and sets the flags. Returns SignatureSuccess for a PE file, FileExcluded
        /// for a file over cGlobal.nMaxFileSize, and None for anything else.
        /// </summary>
        public eScanResult GetHeaderInformation()
        {
            try
            {
                this.fileSize = new FileInfo(this.filePath).Length;
                if (cGlobal.nMaxFileSize > 0 && this.fileSize > cGlobal.nMaxFileSize)
                {
                    return eScanResult.FileExcluded;
                }
                using (var stream = new FileStream(this.filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    this.fileBytes = new byte[stream.Length];
                    stream.Read(this.fileBytes, 0, this.fileBytes.Length);
                }
                this.dosHeader = this.Read<ImageDosHeader>(0);
                // "MZ", then "PE\0\0" at e_lfanew.
                if (this.dosHeader.e_magic != 23117 || this.Read<uint>(this.dosHeader.e_lfanew) != 17744u)
                {
                    return eScanResult.None;
                }
                long offset = this.dosHeader.e_lfanew + 4;
                this.fileHeader = this.Read<ImageFileHeader>(offset);
                offset += Marshal.SizeOf(typeof(ImageFileHeader));
                // Up to SizeOfImage the 32- and 64-bit optional headers share one layout; the data
                // directories follow at 96 (0x10B, 32-bit) or 112 (0x20B, 64-bit).
                this.optionalHeader = this.Read<ImageOptionalHeader32>(offset);
                long directories = offset + (this.optionalHeader.Magic == 0x20B ? 112 : 96);
                uint count = this.Read<uint>(directories - 4);
                this.dataDirectories = Enumerable.Range(0, (int)Math.Min(count, 16u)).Select(i => this.Read<ImageDataDirectory>(directories + i * 8)).ToArray();
                offset += this.fileHeader.SizeOfOptionalHeader;
                this.sectionHeaders = Enumerable.Range(0, this.fileHeader.NumberOfSections).Select(i => this.Read<ImageSectionHeader>(offset + i * 40)).ToArray();
                this.SetFlags();
                return eScanResult.SignatureSuccess;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("GetHeaderInformation | " + ex.Message + ",FileName=" + this.FileName);
                return eScanResult.None;
            }
        }

        private void SetFlags()
        {
            if (this.dataDirectories.Length > IMAGE_DIRECTORY_ENTRY_SECURITY)
            {
                // For this directory the "virtual address" is a file offset.
                this.IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = this.dataDirectories[IMAGE_DIRECTORY_ENTRY_SECURITY].VirtualAddress;
                this.IMAGE_DIRECTORY_ENTRY_SECURITY_Size = this.dataDirectories[IMAGE_DIRECTORY_ENTRY_SECURITY].Size;
            }
            uint entryPoint = this.optionalHeader.AddressOfEntryPoint;
            this.entryPointSection = Array.FindIndex(this.sectionHeaders, s => entryPoint >= s.VirtualAddress && entryPoint < s.VirtualAddress + Math.Max(s.VirtualSize, s.SizeOfRawData));
            this.EPNotInSections = this.entryPointSection < 0;
            if (!this.EPNotInSections)
            {
                ImageSectionHeader section = this.sectionHeaders[this.entryPointSection];
                this.SizeOfRawData = section.SizeOfRawData;
                // Code that may write itself: the entry point's section is writable and executable.
                this.SelfWriteCode = (section.Characteristics & IMAGE_SCN_MEM_WRITE) != 0 && (section.Characteristics & (IMAGE_SCN_MEM_EXECUTE | IMAGE_SCN_CNT_CODE)) != 0;
            }
            // Packed: code sections that need more memory than the file gives them, filled in at run time.
            this.Packed = this.sectionHeaders.Any(s => (s.Characteristics & (IMAGE_SCN_MEM_EXECUTE | IMAGE_SCN_CNT_CODE)) != 0 && s.SizeOfRawData < s.VirtualSize);
            this.PackedEqualSize = this.Packed && this.fileSize == this.optionalHeader.SizeOfImage;
            // Overlay: data past the last section, other than the signature's certificate table.
            long sectionsEnd = this.sectionHeaders.Select(s => (long)s.PointerToRawData + s.SizeOfRawData).DefaultIfEmpty(0).Max();
            bool certificateOnly = this.IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress == sectionsEnd && sectionsEnd + this.IMAGE_DIRECTORY_ENTRY_SECURITY_Size >= this.fileSize;
            this.Overlay = this.fileSize > sectionsEnd && !certificateOnly;
            // Setup: the entry-point block is a known setup signature, or the file holds a setup string.
            this.GetEntryPointBlock();
            ulong entrySignature = Crc64.Compute(0, this.Entrypointbyte);
            this.Entrypointbyte = null;
            string text = Encoding.GetEncoding(28591).GetString(this.fileBytes);
            this.Setup = (cGlobal.lsSetupSignatures != null && entrySignature != 0 && cGlobal.lsSetupSignatures.Contains(entrySignature))
                || (cGlobal.lsSetupStrings != null && cGlobal.lsSetupStrings.Any(s => !string.IsNullOrEmpty(s) && text.IndexOf(s, StringComparison.Ordinal) >= 0));
        }

        /// <summary>Sets Entrypointbyte to up to 1 KB of the file from the entry point, within its section.</summary>
        public void GetEntryPointBlock()
        {
            this.Entrypointbyte = new byte[0];
            if (this.entryPointSection >= 0)
            {
                ImageSectionHeader section = this.sectionHeaders[this.entryPointSection];
                long start = (long)section.PointerToRawData + (this.optionalHeader.AddressOfEntryPoint - section.VirtualAddress);
                long end = Math.Min((long)section.PointerToRawData + section.SizeOfRawData, start + BlockSize);
                this.Entrypointbyte = this.Slice(start, end - start);
            }
        }

        /// <summary>The raw bytes of all sections, in header order.</summary>
        public byte[] GetBytesFromAllSections()
        {
            return this.GetBytesFromAllSections(false);
        }

        /// <summary>The raw bytes of the sections, of the code sections only when bCodeOnly is true.</summary>
        public byte[] GetBytesFromAllSections(bool bCodeOnly)
        {
            return this.sectionHeaders
                .Where(s => !bCodeOnly || (s.Characteristics & (IMAGE_SCN_MEM_EXECUTE | IMAGE_SCN_CNT_CODE)) != 0)
                .SelectMany(s => this.Slice(s.PointerToRawData, s.SizeOfRawData)).ToArray();
        }

        public byte[] GetOneKBFromStart()
        {
            return this.Slice(0, BlockSize);
        }

        public void Dispose()
        {
            this.fileBytes = new byte[0];
            this.sectionHeaders = new ImageSectionHeader[0];
            this.ReleaseHandles();
        }

        /// <summary>The bytes at offset, cut at the end of the file.</summary>
        private byte[] Slice(long offset, long length)
        {
            if (offset < 0 || offset >= this.fileBytes.Length || length <= 0)
            {
                return new byte[0];
            }
            byte[] bytes = new byte[Math.Min(length, this.fileBytes.Length - offset)];
            Array.Copy(this.fileBytes, offset, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>A T read from the file's bytes at offset; past the end of the file, default(T).</summary>
        private T Read<T>(long offset)
        {
            int size = Marshal.SizeOf(typeof(T));
            if (offset < 0 || offset + size > this.fileBytes.Length)
            {
                return default(T);
            }
            GCHandle handle = GCHandle.Alloc(this.fileBytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(new IntPtr(handle.AddrOfPinnedObject().ToInt64() + offset), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
