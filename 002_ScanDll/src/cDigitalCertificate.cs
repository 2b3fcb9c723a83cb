using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace ScanDll
{
    /// <summary>
    /// Checks a file's Authenticode signature with WinVerifyTrust and reads the signer's
    /// certificate. PublicKey is the CRC64 of the certificate's public key.
    /// </summary>
    public class cDigitalCertificate
    {
        public bool IsDigitallySigned;
        public ulong PublicKey;
        public string Subject = string.Empty;
        public string Issuer = string.Empty;
        public DateTime dtFrom;
        public DateTime dtTo;

        private static Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, ref Guid pgActionID, ref WINTRUST_DATA pWVTData);

        /// <summary>Sets IsDigitallySigned when WinVerifyTrust accepts the file's signature.</summary>
        public void VerifyTrust(string sFileName)
        {
            var fileInfo = new WINTRUST_FILE_INFO { cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)), pcwszFilePath = sFileName };
            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            try
            {
                Marshal.StructureToPtr(fileInfo, pFile, false);
                // No UI (2), no revocation check (0), a file (1), no state kept (0).
                var data = new WINTRUST_DATA { cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA)), dwUIChoice = 2, dwUnionChoice = 1, pFile = pFile };
                IsDigitallySigned = WinVerifyTrust(new IntPtr(-1), ref WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data) == 0;
            }
            finally
            {
                Marshal.DestroyStructure(pFile, typeof(WINTRUST_FILE_INFO));
                Marshal.FreeHGlobal(pFile);
            }
        }

        /// <summary>Reads the signer's certificate: subject, issuer, validity and public key.</summary>
        public void GetDigitalSignature(string sFileName)
        {
            var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(sFileName));
            Subject = certificate.Subject;
            Issuer = certificate.Issuer;
            dtFrom = certificate.NotBefore;
            dtTo = certificate.NotAfter;
            PublicKey = Crc64.Compute(0, certificate.GetPublicKey());
        }
    }
}
