using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ScanDll;
using Xunit;

namespace DrariVo.Tests
{
    /// <summary>
    /// ScanDll.cScanFile on this test assembly (a small PE file) and on copies of it made here.
    /// One class, because the scanner's settings (cGlobal) are shared by every scan.
    /// </summary>
    public class ScanDllTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
        private readonly string assembly = typeof(ScanDllTests).Assembly.Location;

        public ScanDllTests()
        {
            Directory.CreateDirectory(folder);
            cGlobal.LogPath = folder;
            cGlobal.ExtractionPath = folder;
            cGlobal.UnpackerExePath = Path.Combine(folder, "no-unpacker");
            cGlobal.lsSetupSignatures = null;
            cGlobal.lsSetupStrings = null;
            cGlobal.nMaxFileSize = 0;
        }

        public void Dispose() => Directory.Delete(folder, true);

        private static cScanFile Scan(string path, out eScanResult result)
        {
            var scan = new cScanFile { FileName = path };
            result = scan.ScanFile();
            return scan;
        }

        /// <summary>
        /// Worked out apart from the library: the file offset of the entry point from the PE
        /// headers, up to 1 KB from there within its section, and a bitwise CRC-64 (ECMA-182,
        /// seed 0, no final xor) of those bytes. Returns the headers' offsets for callers.
        /// </summary>
        private static ulong EntryPointSignature(byte[] pe, out int sectionTable, out int sections)
        {
            int peHeader = BitConverter.ToInt32(pe, 0x3C);
            sections = BitConverter.ToUInt16(pe, peHeader + 6);
            sectionTable = peHeader + 24 + BitConverter.ToUInt16(pe, peHeader + 20);
            uint entryPoint = BitConverter.ToUInt32(pe, peHeader + 24 + 16);
            for (int i = 0; i < sections; i++)
            {
                int header = sectionTable + i * 40;
                uint virtualAddress = BitConverter.ToUInt32(pe, header + 12), rawSize = BitConverter.ToUInt32(pe, header + 16), rawStart = BitConverter.ToUInt32(pe, header + 20);
                if (entryPoint >= virtualAddress && entryPoint < virtualAddress + Math.Max(BitConverter.ToUInt32(pe, header + 8), rawSize))
                {
                    long start = rawStart + entryPoint - virtualAddress;
                    long length = Math.Min(1024, rawStart + rawSize - start);
                    ulong crc = 0;
                    for (long b = start; b < start + length; b++)
                    {
                        crc ^= (ulong)pe[b] << 56;
                        for (int bit = 0; bit < 8; bit++)
                            crc = (crc & 0x8000000000000000UL) != 0 ? (crc << 1) ^ 0x42F0E1EBA9EA3693UL : crc << 1;
                    }
                    return crc;
                }
            }
            throw new InvalidOperationException("no entry point section");
        }

        [Fact]
        public void APlainPeFile_IsSignedFromItsEntryPointBlock()
        {
            ulong expected = EntryPointSignature(File.ReadAllBytes(assembly), out _, out _);

            cScanFile scan = Scan(assembly, out eScanResult result);

            Assert.Equal(eScanResult.SignatureSuccess, result);
            Assert.Equal(eSignatureType.Signature, scan.SignatureType);
            Assert.NotEqual(0UL, scan.Signature);
            Assert.Equal(expected, scan.Signature);
            Assert.False(scan.Packed || scan.Setup || scan.Overlay || scan.SelfWriteCode || scan.EPNotInSections);
        }

        [Fact]
        public void ASetupFile_FoundByStringOrSignature_IsHashedWhole()
        {
            cGlobal.lsSetupStrings = new List<string> { nameof(ASetupFile_FoundByStringOrSignature_IsHashedWhole) };
            cScanFile byString = Scan(assembly, out eScanResult result);
            cGlobal.lsSetupStrings = null;
            cGlobal.lsSetupSignatures = new List<ulong> { EntryPointSignature(File.ReadAllBytes(assembly), out _, out _) };
            cScanFile bySignature = Scan(assembly, out _);

            Assert.Equal(eScanResult.SignatureSuccess, result);
            Assert.True(byString.Setup);
            Assert.True(bySignature.Setup);
            // A setup file gets the CRC-64 of its MD5. cMd5 opens the file through kernel32, which
            // exists on Windows only; elsewhere it gives no hash and the type stays None.
            byte[] md5 = new cMd5().CalculateMd5(assembly);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Assert.Equal(MD5.Create().ComputeHash(File.ReadAllBytes(assembly)), md5);
                Assert.Equal(eSignatureType.Md5, byString.SignatureType);
                Assert.Equal(Crc64.Compute(0, md5), byString.Md5Signature);
            }
            else
            {
                Assert.Empty(md5);
                Assert.Equal(eSignatureType.None, byString.SignatureType);
            }
        }

        [Fact]
        public void APackedFile_IsUnpackedAndSignedFromTheUnpackedCopy()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return; // the unpacker below is a shell script
            // Packed: the code section is given more memory than the file holds for it.
            byte[] pe = File.ReadAllBytes(assembly);
            ulong expected = EntryPointSignature(pe, out int sectionTable, out int sections);
            int code = Enumerable.Range(0, sections).Select(i => sectionTable + i * 40).First(h => (BitConverter.ToUInt32(pe, h + 36) & 0x20) != 0);
            BitConverter.GetBytes(BitConverter.ToUInt32(pe, code + 16) + 0x10000).CopyTo(pe, code + 8);
            string packed = Path.Combine(folder, "packed.dll");
            File.WriteAllBytes(packed, pe);
            // The unpacker is run as: exe "source" "extraction folder" "name"; this one writes
            // the original assembly there.
            File.WriteAllText(cGlobal.UnpackerExePath, "#!/bin/sh\ncp '" + assembly + "' \"$2/$3\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + cGlobal.UnpackerExePath).WaitForExit();

            cScanFile scan = Scan(packed, out eScanResult result);

            Assert.Equal(eScanResult.SignatureSuccess, result);
            Assert.True(scan.Packed);
            // Without the unpacked copy the scan would fall back to the MD5 (type Md5, or None off Windows).
            Assert.Equal(eSignatureType.Signature, scan.SignatureType);
            Assert.Equal(expected, scan.Signature);
            Assert.Empty(Directory.GetFiles(folder, "packed.dll_*")); // the unpacked copy is deleted
        }

        [Fact]
        public void AFileOverTheSizeLimit_IsExcludedUnread()
        {
            cGlobal.nMaxFileSize = new FileInfo(assembly).Length - 1;

            cScanFile scan = Scan(assembly, out eScanResult result);

            Assert.Equal(eScanResult.FileExcluded, result);
            Assert.Equal(eSignatureType.None, scan.SignatureType);
        }

        [Fact]
        public void NoPeOrNoFile_GivesNone_AndTheErrorIsLoggedWhereLogPathPoints()
        {
            string text = Path.Combine(folder, "plain.txt");
            File.WriteAllText(text, "MZ but no PE header");
            // The logger made before LogPath changes still writes to the new LogPath.
            cGlobal.LogPath = null;
            cGlobal.oLogger.WriteLog("before");
            cGlobal.LogPath = folder;

            cScanFile notPe = Scan(text, out eScanResult notPeResult);
            Scan(Path.Combine(folder, "missing.dll"), out eScanResult missingResult);

            Assert.Equal(eScanResult.None, notPeResult);
            Assert.Equal(eSignatureType.None, notPe.SignatureType);
            Assert.Equal(eScanResult.None, missingResult);
            Assert.Contains("missing.dll", File.ReadAllText(Path.Combine(folder, cGlobal.LogFileName)));
        }
    }
}
