namespace ScanDll
{
    /// <summary>
    /// Which value of cScanFile holds the result: Md5Signature (Md5) or Signature. The program's
    /// files name Md5 under other names; those stand here as aliases of the same value.
    /// </summary>
    public enum eSignatureType
    {
        None = 0,

        Md5 = 1,
        eMd5Signature = Md5,
        SignatureFile = Md5,
        MD5 = Md5,
        RARSignature = Md5,
        EmailSignature = Md5,

        Signature = 2
    }
}
