/*
 * Wraps BouncyCastle AES-GCM in static helpers: random key and nonce generation from one shared
 * SecureRandom, hex and text conversions, and string encryption and decryption. Encrypt turns a
 * UTF-8 string into Base64 of the ciphertext with the 128-bit tag appended. Decrypt takes the raw
 * bytes back, so callers decode the Base64 first and pass the same key and nonce. Neither method
 * throws; both print the exception and return an empty string or null.
 */
using System;
using System.Text;
using System.Diagnostics;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Cryptography
{
    public class AesGcmEncryption
    {
        /// <summary>
        /// The private constructor blocks instances, so every member is used statically.
        /// </summary>
        private AesGcmEncryption() { }
        /// <summary>
        /// One generator is shared by GenerateKey and GenerateNonce.
        /// </summary>
        private static readonly SecureRandom Random = new SecureRandom();
        public static readonly int NonceBitSize = 128;
        public static readonly int MacBitSize = 128;
        public static readonly int KeyBitSize = 256;

        public static byte[] GenerateKey()
        {
            // 256 / 8 gives a 32-byte array, the AES-256 key length.
            var randBytes = new byte[KeyBitSize / 8];
            Random.NextBytes(randBytes);
            return randBytes;
        }

        public static byte[] GenerateNonce()
        {
            // 128 / 8 gives a 16-byte nonce.
            var randBytes = new byte[NonceBitSize / 8];
            Random.NextBytes(randBytes);
            return randBytes;
        }

        public static byte[] HexToBytes(string hex)
        {
            // Each pair of characters becomes one byte, so an odd trailing character is dropped
            // ("ABC" gives the single byte 0xAB), and a non-hex character makes byte.Parse throw.
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length / 2; i++)
            {
                byte high = byte.Parse(hex.Substring(2 * i, 1), System.Globalization.NumberStyles.HexNumber);
                byte low = byte.Parse(hex.Substring(2 * i + 1, 1), System.Globalization.NumberStyles.HexNumber);
                // The first character is the high nibble, e.g. "3F" gives 3 << 4 | 15 = 63.
                int neu = low | (high << 4);
                raw[i] = (byte)neu;
            }
            return raw; ;
        }

        public static string BytesToHex(byte[] data)
        {
            string hex = String.Empty;
            foreach (byte b in data)
            {
                // "X2" writes two uppercase digits per byte, so 10 becomes "0A".
                hex = hex + b.ToString("X2");
            }
            return hex;
        }

        public static string TextToHex(string ascii)
        {
            string hex = "";
            foreach (char item in ascii)
            {
                int i = item;
                // Each UTF-16 code is written as lowercase hex, e.g. 'A' gives "41". A code above
                // 0xFF gives more than two digits.
                hex += String.Format("{0:x2}", Convert.ToUInt32(i.ToString()));
            }
            return hex;
        }


        public static string Encrypt(string message, byte[] key, byte[] iv)
        {
            string base64String = String.Empty;
            try
            {
                var payload = Encoding.UTF8.GetBytes(message);

                //Init ciphers
                var cipher = new GcmBlockCipher(new AesFastEngine());
                // The 128 here is the tag length in bits. The null means no associated data.
                var parameters = new AeadParameters(new KeyParameter(key), 128, iv, null);
                cipher.Init(true, parameters);

                // For encryption the output size is the payload length plus the 16 tag bytes.
                var cipheredBytes = new byte[cipher.GetOutputSize(payload.Length)];
                int len = cipher.ProcessBytes(payload, 0, payload.Length, cipheredBytes, 0);
                // DoFinal writes the last block and then the tag, starting at offset len.
                cipher.DoFinal(cipheredBytes, len);

                base64String = Convert.ToBase64String(cipheredBytes, Base64FormattingOptions.None);
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }

            return base64String;
        }

        /// <summary>
        /// Takes raw bytes, so Encrypt's Base64 output must be decoded first. A tag mismatch or a
        /// wrong key throws inside DoFinal, and the result is then null, not an empty message.
        /// </summary>
        public static string Decrypt(byte[] encrypteddata, byte[] key, byte[] iv)
        {
            string decrypted = null;
            try
            {           
                //Init ciphers
                var cipher = new GcmBlockCipher(new AesFastEngine());
                // The key and nonce must match the ones used in Encrypt, or tag verification
                // fails.
                var parameters = new AeadParameters(new KeyParameter(key), 128, iv, null);
                cipher.Init(false, parameters);

                // For decryption the output size is the input length minus the 16-byte tag.
                var plainBytes = new byte[cipher.GetOutputSize(encrypteddata.Length)];              
                int len = cipher.ProcessBytes(encrypteddata, 0, encrypteddata.Length, plainBytes, 0);
                // len adds up both writes, so GetString reads only the bytes actually produced.
                len += cipher.DoFinal(plainBytes, len);
                decrypted = Encoding.UTF8.GetString(plainBytes, 0, len);
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }

            return decrypted;
        }
    }
}
