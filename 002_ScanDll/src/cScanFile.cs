/*
 * Gives a PE file a 64-bit identifying value and records its header flags and certificate details.
 * ScanFile reads the headers through PeFileReader and copies its flags. When the header read
 * reports SignatureSuccess, it picks the hashing route: setup files get a CRC64 of their MD5,
 * unpacked files a CRC64 of entry-point or section bytes. Packed files are first passed to an
 * external unpacker, and its output is rescanned by a nested ScanFile call with NoRecursion set.
 * VerifyDigitalSignature depends on the security-directory values that ScanFile stores, so it must
 * run after ScanFile.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


namespace ScanDll
{
    public class cScanFile
    {
        private UInt64 m_PublicKey;
        private DateTime m_dtFrom;
        private DateTime m_dtTo;
        private bool m_Packed = false;
        private bool m_SelfWriteCode = false;
        private bool m_Overlay = false;
        /// <summary>
        /// CRC64 value produced by GenerateSignature or GenerateSignatureSelfWriteCode; only
        /// meaningful when m_SignatureType is Signature.
        /// </summary>
        private UInt64 m_Signature = 0;
        /// <summary>
        /// CRC64 of the file's MD5 digest, set by GenerateMd5; only meaningful when m_SignatureType
        /// is Md5.
        /// </summary>
        private UInt64 m_Md5Signature = 0;
        private string m_FileName = string.Empty;
        private bool m_Setup = false;
        private eSignatureType m_SignatureType = eSignatureType.None;
        /// <summary>
        /// True while ScanFile is processing an unpacked copy; it stops EPNotInSections from being
        /// refreshed and changes the packed-file branches.
        /// </summary>
        private bool m_NoRecursion = false;
        private bool m_EPNotInSections = false;

        /// <summary>
        /// Setter and Getter Property which tells whether our file is digitally signed or not.
        /// </summary>
        public bool IsDigitallySigned
        {
            set
            {
                this.m_IsDigitallySigned = value;
            }
            get
            {
                return this.m_IsDigitallySigned;
            }
        }

        /// <summary>
        /// Getter and Setter property for storing our file's PublicKey.
        /// </summary>
        public UInt64 PublicKey
        {
            set
            {
                this.m_PublicKey = value;
            }
            get
            {
                return this.m_PublicKey;
            }
        }

        /// <summary>
        /// Getter and Setter property for storing our file's Subject.
        /// </summary>
        public string DigSignSubject
        {
            set
            {
                this.m_Subject = value;
            }
            get
            {
                return this.m_Subject;
            }
        }

        /// <summary>
        /// Getter and Setter property for storing our file's Issuer.
        /// </summary>
        public string DigSignIssuer
        {
            set
            {
                this.m_Issuer = value;
            }
            get
            {
                return this.m_Issuer;
            }
        }

        /// <summary>
        /// Getter and Setter property for storing our file's Valid From Date.
        /// </summary>
        public DateTime dtDigSignFrom
        {
            set
            {
                this.m_dtFrom = value;
            }
            get
            {
                return this.m_dtFrom;
            }
        }

        /// <summary>
        /// Getter and Setter property for storing our file's Valid To Date.
        /// </summary>
        public DateTime dtDigSignTo
        {
            set
            {
                this.m_dtTo = value;
            }
            get
            {
                return this.m_dtTo;
            }
        }

        /// <summary>
        /// This tells whether our Digitally Signed file's time has expired or not.
        /// </summary>
        public bool IsExpired
        {
            set
            {
                this.m_IsExpired = value;
            }
            get
            {
                return this.m_IsExpired;
            }
        }

        /// <summary>
        /// Setter and Getter property for storing our file's file name.
        /// </summary>
        public string FileName
        {
            set
            {
                this.m_FileName = value;
            }
            get
            {
                return this.m_FileName;
            }
        }

        /// <summary>
        /// Returns true if file is packed else false.
        /// </summary>
        public bool Packed
        {
            get
            {
                return m_Packed;
            }
        }

        /// <summary>
        /// Returns true if file is self write code else false.
        /// </summary>
        public bool SelfWriteCode
        {
            get
            {
                return m_SelfWriteCode;
            }
        }

        /// <summary>
        /// Returns true if file is overlay else false.
        /// </summary>
        public bool Overlay
        {
            get
            {
                return m_Overlay;
            }
        }

        /// <summary>
        /// Returns 64bit Hex Value for file's Signature.
        /// </summary>
        public UInt64 Signature
        {
            get
            {
                return m_Signature;
            }
        }

        /// <summary>
        /// Returns 64bit Hex Value for file's Md5 Signature.
        /// </summary>
        public UInt64 Md5Signature
        {
            get
            {
                return m_Md5Signature;
            }
        }

        /// <summary>
        /// Returns true if file is setup else false.
        /// </summary>
        public bool Setup
        {
            get
            {
                return m_Setup;
            }
        }        

        /// <summary>
        /// Returns signature type of file (MD5 or Signature) as an enum.
        /// </summary>
        public eSignatureType SignatureType
        {
            get
            {
                return m_SignatureType;
            }
        }

        /// <summary>
        /// Setter and Getter property for NoRecursion.
        /// </summary>
        public bool NoRecursion
        {
            set
            {
                m_NoRecursion = value;
            }
            get
            {
                return m_NoRecursion;
            }
        }

        /// <summary>
        /// Holds True if the entry point is not in any of the sections of the given file.
        /// </summary>
        public bool EPNotInSections
        {
            get
            {
                return m_EPNotInSections;
            }
        }

        #region Created New

        private bool m_IsDigitallySigned = false;
        private string m_Subject = string.Empty;
        private string m_Issuer = string.Empty;
        private bool m_IsExpired = false;
        /// <summary>
        /// Location and size of the PE security directory, copied from PeFileReader after a
        /// successful header read; VerifyDigitalSignature only checks certificates when both are
        /// nonzero.
        /// </summary>
        private UInt64 m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = 0;
        private UInt64 m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size = 0;        

        #endregion

        /// <summary>
        /// ScanFile Method For QuickScan
        /// </summary>
        /// <returns></returns>
        public eScanResult ScanFile()
        {
            // Result carries the header-read outcome and is returned even if hashing fails
            // afterwards; if PeFileReader throws before assigning it, None is returned.
            eScanResult Result = eScanResult.None;
            try
            {
                //Overlay, Setup, Packed, SelfwriteCode are checked in the same order and Signature is generated accordingly.
                PeFileReader oReader = new PeFileReader();
                oReader.filePath = FileName;
                Result = oReader.GetHeaderInformation();
                // Reset on every pass so that a scan producing no hash reports None instead of a
                // type left over from an earlier scan.
                m_SignatureType = eSignatureType.None;
                m_Overlay = oReader.Overlay;
                m_Packed = oReader.Packed;
                m_Setup = oReader.Setup;
                m_SelfWriteCode = oReader.SelfWriteCode;
                // During the nested scan of an unpacked copy, this keeps the value read from the
                // packed original.
                if (!m_NoRecursion)
                {
                    m_EPNotInSections = oReader.EPNotInSections;
                }
                // Only a successful header read leads to any hashing; every other result just
                // releases the reader.
                if (Result == eScanResult.SignatureSuccess)
                {
                    m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = oReader.IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
                    m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size = oReader.IMAGE_DIRECTORY_ENTRY_SECURITY_Size;
                    // Setup is tested before Packed, so a packed setup file takes the MD5 route
                    // without being unpacked. The reader is disposed first because cMd5 opens the
                    // file itself.
                    if (oReader.Setup)
                    {
                        oReader.Dispose();
                        GenerateMd5();
                    }
                    else if (oReader.Packed)
                    {
                        // In a nested pass where the copy still reports packed and PackedEqualSize
                        // is true, the signature is taken directly from the copy instead of
                        // unpacking it again.
                        if (m_NoRecursion & oReader.PackedEqualSize)
                        {
                            GenerateSignature(oReader);
                            oReader.Dispose();
                        }
                        else
                        {
                            // The tick count keeps repeated extractions from colliding; for
                            // example, FileName C:\in\x.exe with Ticks 123456 gives
                            // ExtractionPath\x.exe_123456.
                            string sUnpackedFileName = Path.Combine(cGlobal.ExtractionPath, Path.GetFileName(FileName) + "_" + DateTime.Now.Ticks);
                            UnpackFile(FileName, cGlobal.ExtractionPath, Path.GetFileName(sUnpackedFileName));
                            // Whether the unpacker wrote the expected output file is the only test
                            // of its success.
                            if (File.Exists(sUnpackedFileName))
                            {
                                // The nested ScanFile overwrites FileName, NoRecursion, the flags
                                // and the security-directory fields, so they are saved here and
                                // restored afterwards. The caller then sees the original's Setup,
                                // Overlay and certificate location. Signature, SignatureType and
                                // SelfWriteCode stay as computed for the unpacked copy.
                                bool bPrevValue = NoRecursion;
                                string sPrevFileName = FileName;
                                NoRecursion = true;
                                FileName = sUnpackedFileName;
                                bool bTempSetup = m_Setup;
                                bool bTempOverlay = m_Overlay;
                                UInt64 u64VA = m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
                                UInt64 u64Size = m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size;
                                ScanFile();
                                // Forced to true because the nested reader may report the unpacked
                                // copy as not packed.
                                m_Packed = true;
                                m_Setup = bTempSetup;
                                m_Overlay = bTempOverlay;
                                NoRecursion = bPrevValue;
                                FileName = sPrevFileName;
                                m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = u64VA;
                                m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size = u64Size;
                                oReader.Dispose();
                                // The temporary copy is deleted only after the nested scan and the
                                // reader are finished with it.
                                File.Delete(sUnpackedFileName);

                                // With NoRecursion restored to the caller's value, only an outer
                                // scan falls back to hashing the packed original's MD5, and only
                                // when the nested scan ran no generator.
                                if (!NoRecursion & !m_SignGenerated)
                                    GenerateMd5();
                            }
                            else
                            {
                                // The unpacker produced nothing. A byte signature is still taken
                                // when the entry point lies outside every section, or in a nested
                                // pass whose reader reports SizeOfRawData of zero; otherwise the
                                // whole file's MD5 is used.
                                if (m_EPNotInSections)
                                {
                                    GenerateSignature(oReader);
                                    oReader.Dispose();
                                }
                                else if (m_NoRecursion & oReader.SizeOfRawData == 0)
                                {
                                    GenerateSignature(oReader);
                                    oReader.Dispose();
                                }
                                else
                                {
                                    oReader.Dispose();
                                    GenerateMd5();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Not setup and not packed: the signature is read through the open reader,
                        // so disposal must come after GenerateSignature.
                        GenerateSignature(oReader);
                        oReader.Dispose();
                    }
                }
                else
                {
                    oReader.Dispose();
                }
                oReader = null;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the caller still gets whatever Result held
                // at that point.
                cGlobal.oLogger.WriteLog("ScanFile", ex.Message);
            }
            return Result;
        }

        /// <summary>
        /// ScanFile Method For FullScan
        /// </summary>
        /// <returns></returns>
        public eScanResult ScanFileForAllDetails()
        {
            // Sets the global GetAllDetails flag, which this method does not clear, then runs the
            // same ScanFile logic.
            cGlobal.GetAllDetails = true;
            return ScanFile();
        }      
        
        /// <summary>
        /// Runs the external unpacker on sUnpackedFile (ScanFile passes the packed original) and
        /// blocks until it exits. Failures are only logged, so ScanFile detects them by the missing
        /// output file.
        /// </summary>
        private void UnpackFile(string sUnpackedFile, string sExtractionPath, string sUnpackedFileName)
        {
            try
            {
                Process procUnpacker = new Process();
                procUnpacker.StartInfo = new ProcessStartInfo(cGlobal.UnpackerExePath);
                procUnpacker.StartInfo.CreateNoWindow = true;
                procUnpacker.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                procUnpacker.StartInfo.LoadUserProfile = false;
                // Each value is quoted so paths with spaces stay single arguments, e.g.
                // "C:\in\x.exe" "C:\extract" "x.exe_123456"; GetFileName leaves a bare name
                // unchanged.
                procUnpacker.StartInfo.Arguments = "\"" + sUnpackedFile + "\" \"" + sExtractionPath + "\" \"" + Path.GetFileName(sUnpackedFileName) + "\"";
                // UseShellExecute must be false for CreateNoWindow to take effect when starting
                // the process directly.
                procUnpacker.StartInfo.UseShellExecute = false;
                procUnpacker.StartInfo.ErrorDialog = false;
                procUnpacker.Start();
                // Waiting here ensures the File.Exists check in ScanFile sees the finished output
                // instead of a file still being written.
                procUnpacker.WaitForExit();                
                procUnpacker.Close();
                procUnpacker.Dispose();
                procUnpacker = null;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("UnpackFile", ex.Message);
            }
        }

        /// <summary>
        /// Hashes the whole file named by m_FileName with MD5 and folds the 16-byte digest into 64
        /// bits with Crc64.Compute seeded with 0.
        /// </summary>
        private void GenerateMd5()
        {
            try
            {
                cMd5 oMd5 = new cMd5();
                byte[] baMd5 = oMd5.CalculateMd5(m_FileName);
                oMd5.Dispose();
                oMd5 = null;
                // An empty digest means cMd5 could not open or read the file; Md5Signature and
                // SignatureType are then left unchanged.
                if (baMd5.Length != 0)
                {
                    UInt64 Sig = Crc64.Compute(0, baMd5);
                    m_Md5Signature = Sig;
                    m_SignatureType = eSignatureType.Md5;
                }
                baMd5 = null;
                // Set even when the digest was empty, which stops the outer MD5 fallback in
                // ScanFile from running a second attempt.
                m_SignGenerated = true;
            }
            catch(Exception ex)
            {
                cGlobal.oLogger.WriteLog("GenerateMd5", ex.Message);
            }
        }

        /// <summary>
        /// Files flagged SelfWriteCode go to the section-based variant. Other files try
        /// progressively wider byte ranges: the entry-point block, GetBytesFromAllSections(true),
        /// GetBytesFromAllSections() and then GetOneKBFromStart. A CRC of zero at any step is
        /// treated as no usable data and moves on to the next source.
        /// </summary>
        private void GenerateSignature(PeFileReader oReader)
        {
            try
            {
                if (SelfWriteCode)
                    GenerateSignatureSelfWriteCode(oReader);
                else
                {
                    oReader.GetEntryPointBlock();
                    UInt64 u64Tmp = Crc64.Compute(0, oReader.Entrypointbyte);
                    // Releases the reader's entry-point buffer once its CRC has been taken.
                    oReader.Entrypointbyte = null;
                    if (u64Tmp == 0)
                    {
                        byte[] baReadByte = oReader.GetBytesFromAllSections(true);
                        u64Tmp = Crc64.Compute(0, baReadByte);
                        if (u64Tmp == 0)
                        {
                            baReadByte = oReader.GetBytesFromAllSections();
                            u64Tmp = Crc64.Compute(0, baReadByte);
                            if (u64Tmp == 0)
                            {
                                byte[] baTmp = oReader.GetOneKBFromStart();
                                u64Tmp = Crc64.Compute(0, baTmp);
                                baTmp = null;
                            }
                        }
                        baReadByte = null;
                    }
                    // If every source gives zero, a zero Signature is still stored with type
                    // Signature.
                    m_Signature = u64Tmp;
                    m_SignatureType = eSignatureType.Signature;
                    m_SignGenerated = true;
                }
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("GenerateSignature", ex.Message);
            }
        }

        /// <summary>
        /// Skips the entry-point block and starts from all section bytes, since the SelfWriteCode
        /// flag from PeFileReader marks the entry-point route as not used; GetOneKBFromStart is the
        /// fallback when the CRC is zero.
        /// </summary>
        private void GenerateSignatureSelfWriteCode(PeFileReader oReader)
        {
            try
            {
                UInt64 u64Tmp = 0;
                byte[] baTmp = oReader.GetBytesFromAllSections();
                u64Tmp = Crc64.Compute(0, baTmp);
                if (u64Tmp == 0)
                {
                    baTmp = oReader.GetOneKBFromStart();
                    u64Tmp = Crc64.Compute(0, baTmp);
                    baTmp = null;
                }
                baTmp = null;
                m_Signature = u64Tmp;
                m_SignatureType = eSignatureType.Signature;
                m_SignGenerated = true;
            }
            catch (Exception ex)
            {
                // Logged under the name GenerateSignature, the same as the general method.
                cGlobal.oLogger.WriteLog("GenerateSignature", ex.Message);
            }
        }

        #region Code For VerifyingDigitalCertificate

        /// <summary>
        /// This function creates a object for our cDigitalCertificate class. This calls verifytrust function and
        /// if the file is digitally signed then gets the relevant properties of certificate and stores it.
        /// </summary>
        public cDigitalCertificate oDigitalCertificate = null;
        /// <summary>
        /// Runs only when the last successful ScanFile recorded a nonzero security directory
        /// address and size. VerifyTrust decides whether the file is signed; only then does
        /// GetDigitalSignature load the key, subject, issuer and validity dates into this object.
        /// The public oDigitalCertificate field is reset to null at the end, so it is non-null only
        /// during this call.
        /// </summary>
        public void VerifyDigitalSignature()
        {
            try
            {
               if ((m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress != 0) &
                (m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size != 0))
                {
                    oDigitalCertificate = new cDigitalCertificate();
                    oDigitalCertificate.VerifyTrust(m_FileName);

                    if (oDigitalCertificate.IsDigitallySigned)
                    {
                        IsDigitallySigned = oDigitalCertificate.IsDigitallySigned;
                        oDigitalCertificate.GetDigitalSignature(m_FileName);
                        m_PublicKey = oDigitalCertificate.PublicKey;
                        m_Subject = oDigitalCertificate.Subject;
                        m_Issuer = oDigitalCertificate.Issuer;
                        m_dtTo = oDigitalCertificate.dtTo;
                        m_dtFrom = oDigitalCertificate.dtFrom;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("VerifyDigitalSignature", ex.Message);
            }
            oDigitalCertificate = null;
        }

       
        #endregion

        /// <summary>
        /// Set by GenerateMd5 and both signature generators; ScanFile reads it after a nested scan
        /// to decide whether the MD5 fallback is needed.
        /// </summary>
        private bool m_SignGenerated = false;
    }
}
