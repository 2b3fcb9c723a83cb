/*
 * Reads a file's PE header information and reduces the file to a single 64-bit value, either a
 * CRC64 of code bytes or a CRC64 of its MD5 digest, with SignatureType telling which one was set.
 * Setup files are hashed whole, while plain files get a code signature. Packed files are passed to
 * an external unpacker, and the unpacked copy is rescanned recursively on this same instance with
 * NoRecursion on. The original file's state is then restored, so the signature from the unpacked
 * copy stands for the original. VerifyDigitalSignature depends on the security directory values
 * captured by ScanFile, so it must run after a scan that returned SignatureSuccess.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace ScanDll
{
    public class cScanFile
    {
        #region Local Variables
        private string m_FileName = string.Empty;
        private bool m_Packed;
        private bool m_SelfWriteCode;
        private bool m_Overlay;

        /// <summary>
        /// Code-based signature; Md5Signature below holds the whole-file alternative.
        /// </summary>
        private ulong m_Signature;
        private ulong m_Md5Signature;
        private bool m_Setup;
        private eSignatureType m_SignatureType;
        /// <summary>
        /// True while scanning an unpacked copy; the nested scan then keeps the outer
        /// EPNotInSections and skips the top-level MD5 fallback.
        /// </summary>
        private bool m_NoRecursion;
        private bool m_EPNotInSections;

        private bool m_IsDigitallySigned;
        private ulong m_PublicKey;
        private string m_Subject = string.Empty;
        private string m_Issuer = string.Empty;
        private DateTime m_dtFrom;
        private DateTime m_dtTo;
        private bool m_IsExpired;
        private ulong m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
        private ulong m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size;

        public cDigitalCertificate oDigitalCertificate;
        /// <summary>
        /// Set by any generator, even when no usable hash resulted; nothing here clears it, so it
        /// carries over to later scans on the same instance.
        /// </summary>
        private bool m_SignGenerated;
        #endregion

        #region Public Properties
        public bool IsDigitallySigned
        {
            get
            {
                return m_IsDigitallySigned;
            }
            set
            {
                m_IsDigitallySigned = value;
            }
        }
        public ulong PublicKey
        {
            get
            {
                return m_PublicKey;
            }
            set
            {
                m_PublicKey = value;
            }
        }
        public string DigSignSubject
        {
            get
            {
                return m_Subject;
            }
            set
            {
                m_Subject = value;
            }
        }
        public string DigSignIssuer
        {
            get
            {
                return m_Issuer;
            }
            set
            {
                m_Issuer = value;
            }
        }
        public DateTime dtDigSignFrom
        {
            get
            {
                return m_dtFrom;
            }
            set
            {
                m_dtFrom = value;
            }
        }
        public DateTime dtDigSignTo
        {
            get
            {
                return m_dtTo;
            }
            set
            {
                m_dtTo = value;
            }
        }
        public bool IsExpired
        {
            get
            {
                return m_IsExpired;
            }
            set
            {
                m_IsExpired = value;
            }
        }
        public string FileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }
        public bool Packed
        {
            get
            {
                return m_Packed;
            }
        }
        public bool SelfWriteCode
        {
            get
            {
                return m_SelfWriteCode;
            }
        }
        public bool Overlay
        {
            get
            {
                return m_Overlay;
            }
        }
        public ulong Signature
        {
            get
            {
                return m_Signature;
            }
        }
        public ulong Md5Signature
        {
            get
            {
                return m_Md5Signature;
            }
        }
        public bool Setup
        {
            get
            {
                return m_Setup;
            }
        }
        public eSignatureType SignatureType
        {
            get
            {
                return m_SignatureType;
            }
        }
        public bool NoRecursion
        {
            get
            {
                return m_NoRecursion;
            }
            set
            {
                m_NoRecursion = value;
            }
        }
        public bool EPNotInSections
        {
            get
            {
                return m_EPNotInSections;
            }
        }
        #endregion

        #region Scan File
        /// <summary>
        /// Returns the header reader's result rather than the nested scan's, so the caller sees the
        /// status of the file it named.
        /// </summary>
        public eScanResult ScanFile()
        {
            eScanResult oReturn = eScanResult.None;
            try
            {
                PeFileReader oPEFileReaderProperties = new PeFileReader();
                oPEFileReaderProperties.filePath = m_FileName;
                oReturn = oPEFileReaderProperties.GetHeaderInformation();
                // Reset first so a non-success result, or a path that generates nothing, reports
                // None.
                m_SignatureType = eSignatureType.None;
                m_Overlay = oPEFileReaderProperties.Overlay;                
                m_Packed = oPEFileReaderProperties.Packed;
                m_Setup = oPEFileReaderProperties.Setup;
                m_SelfWriteCode = oPEFileReaderProperties.SelfWriteCode;
                if (!m_NoRecursion)
                {
                    // In a nested scan this keeps the packed original's value, which the fallback
                    // at the EPNotInSections branch below relies on.
                    m_EPNotInSections = oPEFileReaderProperties.EPNotInSections;
                }
                if (oReturn == eScanResult.SignatureSuccess)
                {
                    m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = oPEFileReaderProperties.IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
                    m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size = oPEFileReaderProperties.IMAGE_DIRECTORY_ENTRY_SECURITY_Size;
                    // Setup files are hashed in full; the reader is disposed before the file is
                    // opened again for hashing.
                    if (oPEFileReaderProperties.Setup)
                    {
                        oPEFileReaderProperties.Dispose();
                        GenerateMd5();
                    }
                    else if (oPEFileReaderProperties.Packed)
                    {
                        // Inside a nested scan, a packed file whose packed and unpacked sizes
                        // match is signed directly instead of being unpacked again.
                        if (m_NoRecursion & oPEFileReaderProperties.PackedEqualSize)
                        {
                            GenerateSignature(oPEFileReaderProperties);
                            oPEFileReaderProperties.Dispose();
                        }
                        else
                        {
                            //Process And Unpack
                            string sUnPackedFileName = Path.Combine(cGlobal.ExtractionPath, Path.GetFileName(m_FileName) + "_" + DateTime.Now.Ticks);
                            UnpackFile(m_FileName, cGlobal.ExtractionPath, Path.GetFileName(sUnPackedFileName));
                            // The unpacker's success is judged only by whether its output file
                            // exists.
                            if (File.Exists(sUnPackedFileName))
                            {
                                // Saves every field the nested ScanFile overwrites that must
                                // describe the original file afterwards; Signature, Md5Signature,
                                // SignatureType and SelfWriteCode are left as the unpacked copy
                                // set them.
                                bool oRecursionSafeGuard = NoRecursion;
                                string oOriginalFileName = m_FileName;
                                NoRecursion = true;
                                m_FileName = sUnPackedFileName;
                                bool oOriginalSetup = m_Setup;
                                bool oOriginalOverlay = m_Overlay;
                                ulong oOriginalIMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
                                ulong oOriginalIMAGE_DIRECTORY_ENTRY_SECURITY_Size = m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size;
                                ScanFile();
                                // Forced back to true because the nested scan set it from the
                                // unpacked copy.
                                m_Packed = true;
                                m_Setup = oOriginalSetup;
                                m_Overlay = oOriginalOverlay;
                                NoRecursion = oRecursionSafeGuard;
                                m_FileName = oOriginalFileName;
                                m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress = oOriginalIMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress;
                                m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size = oOriginalIMAGE_DIRECTORY_ENTRY_SECURITY_Size;
                                oPEFileReaderProperties.Dispose();
                                File.Delete(sUnPackedFileName);
                                // Only the outermost scan falls back to an MD5 of the original
                                // file, and only when no generator ran during the nested scans.
                                if (!NoRecursion & !m_SignGenerated)
                                {
                                    GenerateMd5();
                                }
                            }
                            else if (m_EPNotInSections)
                            {
                                GenerateSignature(oPEFileReaderProperties);
                                oPEFileReaderProperties.Dispose();
                            }
                            else if (m_NoRecursion & oPEFileReaderProperties.SizeOfRawData == 0)
                            {
                                GenerateSignature(oPEFileReaderProperties);
                                oPEFileReaderProperties.Dispose();
                            }
                            else
                            {
                                oPEFileReaderProperties.Dispose();
                                GenerateMd5();
                            }
                        }
                    }
                    else
                    {
                        GenerateSignature(oPEFileReaderProperties);
                        oPEFileReaderProperties.Dispose();
                    }
                }
                else
                {
                    // Headers did not yield SignatureSuccess, so no signature is made and
                    // SignatureType stays None.
                    oPEFileReaderProperties.Dispose();
                }
                oPEFileReaderProperties = null;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("ScanFile", ex.Message);
            }
            return oReturn;
        } 
        #endregion

        #region Scan File For All Details
        /// <summary>
        /// Sets the shared flag before scanning; this method does not clear it afterwards, so it
        /// stays set for later scans.
        /// </summary>
        public eScanResult ScanFileForAllDetails()
        {
            cGlobal.GetAllDetails = true;
            return ScanFile();
        } 
        #endregion

        #region Unpack File
        /// <summary>
        /// Runs the unpacker with three quoted arguments: source file, extraction folder and output
        /// file name. It blocks with no timeout until the process exits, and any failure is only
        /// logged.
        /// </summary>
        private void UnpackFile(string sUnpackedFile, string sExtractionPath, string sUnpackedFileName)
        {
            try
            {
                Process UnPackerExeProcess = new Process();
                UnPackerExeProcess.StartInfo = new ProcessStartInfo(cGlobal.UnpackerExePath);
                UnPackerExeProcess.StartInfo.CreateNoWindow = true;
                UnPackerExeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                UnPackerExeProcess.StartInfo.LoadUserProfile = false;
                UnPackerExeProcess.StartInfo.Arguments = "\"" + sUnpackedFile + "\" \"" + sExtractionPath + "\" \"" + Path.GetFileName(sUnpackedFileName) + "\"";
                UnPackerExeProcess.StartInfo.UseShellExecute = false;
                UnPackerExeProcess.StartInfo.ErrorDialog = false;
                UnPackerExeProcess.Start();
                UnPackerExeProcess.WaitForExit();
                UnPackerExeProcess.Close();
                UnPackerExeProcess.Dispose();
                UnPackerExeProcess = null;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("UnpackFile", ex.Message);
            }
        } 
        #endregion

        #region Generate Md5
        private void GenerateMd5()
        {
            try
            {
                cMd5 oMd5 = new cMd5();
                byte[] oHash = oMd5.CalculateMd5(m_FileName);
                oMd5.Dispose();
                oMd5 = null;
                if (oHash.Length != 0)
                {
                    // Folds the 16-byte digest into one 64-bit value; an empty digest leaves
                    // Md5Signature and SignatureType unchanged.
                    ulong ulSignature = Crc64.Compute(0, oHash);
                    m_Md5Signature = ulSignature;
                    m_SignatureType = eSignatureType.Md5;
                }
                oHash = null;

                m_SignGenerated = true;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("GenerateMd5", ex.Message);
            }
        } 
        #endregion

        #region Generate Signature
        /// <summary>
        /// Tries sources in order until one gives a nonzero CRC: the entry-point block, then all
        /// sections with the true option, then all sections with the default option, and finally
        /// the first kilobyte. Zero counts as no usable signature.
        /// </summary>
        private void GenerateSignature(PeFileReader oReader)
        {
            try
            {
                // When SelfWriteCode is set, the entry-point block is skipped and the signature
                // starts from all section bytes.
                if (SelfWriteCode)
                {
                    GenerateSignatureSelfWriteCode(oReader);
                }
                else
                {
                    oReader.GetEntryPointBlock();
                    ulong ulSignature = Crc64.Compute(0, oReader.Entrypointbyte);
                    // Cleared after hashing so the reader no longer keeps the entry-point buffer.
                    oReader.Entrypointbyte = null;
                    if (ulSignature == 0)
                    {
                        byte[] byteFull = oReader.GetBytesFromAllSections(true);
                        ulSignature = Crc64.Compute(0, byteFull);

                        if (ulSignature == 0)
                        {
                            byteFull = oReader.GetBytesFromAllSections();
                            ulSignature = Crc64.Compute(0, byteFull);

                            if (ulSignature == 0)
                            {
                                byte[] oOneKBFromStart = oReader.GetOneKBFromStart();
                                ulSignature = Crc64.Compute(0, oOneKBFromStart);
                                oOneKBFromStart = null;
                            }
                        }
                        byteFull = null;
                    }
                    // Stored even if every source gave zero, so a zero Signature with type
                    // Signature is possible.
                    m_Signature = ulSignature;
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
        /// Uses the same fallback as GenerateSignature minus its first two steps: all section bytes
        /// with the default option, then the first kilobyte if that CRC is zero.
        /// </summary>
        private void GenerateSignatureSelfWriteCode(PeFileReader oReader)
        {
            try
            {
                ulong ulSignature = 0;
                byte[] byteFull = oReader.GetBytesFromAllSections();
                ulSignature = Crc64.Compute(0, byteFull);

                if (ulSignature == 0)
                {
                    byte[] oOneKBFromStart = oReader.GetOneKBFromStart();
                    ulSignature = Crc64.Compute(0, oOneKBFromStart);
                    oOneKBFromStart = null;
                }
                byteFull = null;
                m_Signature = ulSignature;
                m_SignatureType = eSignatureType.Signature;

                m_SignGenerated = true;
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("GenerateSignature", ex.Message);
            }
        } 
        #endregion

        #region Verify Digital Signature
        /// <summary>
        /// Runs only when the security directory's address and size, captured by ScanFile on
        /// success, are both nonzero. Certificate details are copied only when the trust check
        /// reports a signature.
        /// </summary>
        public void VerifyDigitalSignature()
        {
            try
            {
                if (m_IMAGE_DIRECTORY_ENTRY_SECURITY_VirtualAddress != 0 && m_IMAGE_DIRECTORY_ENTRY_SECURITY_Size != 0)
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
            // Always cleared, even after an exception, so the public field is non-null only while
            // this method runs.
            oDigitalCertificate = null;
        } 
        #endregion
    }
}
