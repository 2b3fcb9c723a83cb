using System;
using System.Text;
using Cryptography;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// Cryptography.AesGcmEncryption: AES-256-GCM through BouncyCastle, text in and Base64 out.
    /// </summary>
    public class EncryptionTests
    {
        [Fact]
        public void EncryptedTextDecryptsWithTheSameKeyAndNonceOnly()
        {
            byte[] key = AesGcmEncryption.GenerateKey();
            byte[] nonce = AesGcmEncryption.GenerateNonce();
            Assert.Equal(32, key.Length);
            Assert.Equal(16, nonce.Length);

            string cipher = AesGcmEncryption.Encrypt("héllo", key, nonce);
            byte[] raw = Convert.FromBase64String(cipher);
            // The ciphertext is as long as the UTF-8 text, followed by the 16-byte tag.
            Assert.Equal(Encoding.UTF8.GetByteCount("héllo") + 16, raw.Length);
            Assert.Equal("héllo", AesGcmEncryption.Decrypt(raw, key, nonce));

            // A wrong key or a changed byte fails the tag check, which gives an empty string.
            Assert.Equal(string.Empty, AesGcmEncryption.Decrypt(raw, AesGcmEncryption.GenerateKey(), nonce));
            raw[0] ^= 1;
            Assert.Equal(string.Empty, AesGcmEncryption.Decrypt(raw, key, nonce));
        }

        [Fact]
        public void HexConversions()
        {
            Assert.Equal("001FA0FF", AesGcmEncryption.BytesToHex(new byte[] { 0x00, 0x1F, 0xA0, 0xFF }));
            Assert.Equal(new byte[] { 0x00, 0x1F, 0xA0, 0xFF }, AesGcmEncryption.HexToBytes("001fA0Ff"));
            Assert.Equal("4142", AesGcmEncryption.TextToHex("AB"));
            Assert.Throws<FormatException>(() => AesGcmEncryption.HexToBytes("0G"));
        }
    }
}
