/*
 * Turns text into Base64 ciphertext using Rijndael with 256-bit blocks and 256-bit keys. The
 * Encrypt overloads build a fresh cipher on every call and use Data and Password when arguments
 * are left out. The other path is StartEncrypt, which stores a key, IV, algorithm and encryptor in
 * fields. EncryptString then reuses that encryptor, and StopEncrypt releases it, so EncryptString
 * must run between those two calls. Both paths turn the password into a 32-byte key the same way,
 * and both return an empty string after logging any error through oLog.
 */
using System ;

namespace Encryption
{
	/// <summary> 
	/// Summary description for cEncrypt.
	/// </summary>
	public class cEncrypt : IDisposable
	{
		/// <summary>
		/// Plaintext for the parameterless Encrypt; it is only set and read through Data.
		/// </summary>
		private System.String m_sData; 
		/// <summary>
		/// Key source for the Encrypt overloads without a password and for StartEncrypt, which
		/// replaces it with its '*'-padded form.
		/// </summary>
		private System.String m_sPassword; 
		/// <summary>
		/// The four fields from here down are filled by StartEncrypt and nulled by StopEncrypt;
		/// EncryptString reads only m_oEncryptor.
		/// </summary>
		private System.Byte[] m_bIV; 
		private System.Byte[] m_bKey; 
		private System.Security.Cryptography.RijndaelManaged m_oAes;   
		private System.Security.Cryptography.ICryptoTransform m_oEncryptor;

		private void InitLog()
		{
			//--------------------------------------------------
			oLog.ClassName = "cEncrypt";
		}

		#region INSTANCE PROPERTIES.
		public string Data 
		{
			get{ return m_sData;}
			set{ m_sData=value;  }
		}

		public string Password 
		{
			get{ return m_sPassword;}
			set{ m_sPassword=value;  }
		}

		#endregion
		//--------
		JdY.RdI oLog = new JdY.RdI();

		/// <summary>
		/// The oLog field initializer runs before this body, so InitLog can already set its
		/// ClassName.
		/// </summary>
		public cEncrypt()
		{
			//--------
			m_sPassword="ENCRYPTION_PASSWORD_PLACEHOLDER";
			//--------
			InitLog();
		}
		
		/// <summary>
		/// Encrypts Data with Password through the two-argument overload, which returns an empty
		/// string on its own errors.
		/// </summary>
		public System.String Encrypt()
		{
			//---------------------------
			System.String sResult=System.String.Empty;
			//---------------------------
			try
			{
				//---------------------------
				sResult=Encrypt(m_sData,m_sPassword);
			}
			catch(Exception oError)
			{
				//--------------------------
				oLog.wV9("Encrypt()",oError.Message);	
				//--------------------------
				sResult=System.String.Empty;
			}
			//----------
			return sResult;
		}

		///<param name="sData"></param>
		///<returns></returns>
		public System.String Encrypt(System.String sData)
		{
			//---------------------------
			System.String sResult=System.String.Empty;
			//---------------------------
			try
			{
				//---------------------------
				sResult=Encrypt(sData,m_sPassword);
			}
			catch(Exception oError)
			{
				//--------------------------
				oLog.wV9("Encrypt(string sData)",oError.Message);	
				//--------------------------
				sResult=System.String.Empty;
			}
			//----------
			return sResult;
		}

		///<param name="sData"></param>
		///<param name="sPassword"></param>
		///<returns></returns>
		public System.String Encrypt(System.String sData ,System.String sPassword)
		{
			//---------------------------
			System.String sResult=System.String.Empty;
			//-------------
			System.Byte []CIV= {0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,
			             		    0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef };
			System.Byte[] WvPwdBuf;
			System.Byte[] cTextBuf;
			//---------
			try
			{
				//---------------------------
				sPassword  = sPassword.PadRight(32, '*');
				//---------------------------
				WvPwdBuf = System.Text.Encoding.UTF8.GetBytes(sPassword.Substring(0, 32));
				// The key is the first 32 characters after padding with '*', taken as UTF-8. For
				// "abc" that is "abc" plus 29 asterisks, 32 bytes. Non-ASCII characters take
				// several bytes each, so the buffer can exceed 32 bytes, and Resize cuts it back.
				// A null password or a null sData throws in these lines and ends in an empty
				// result.
				System.Array.Resize(ref WvPwdBuf, 32);
				cTextBuf = System.Text.Encoding.UTF8.GetBytes(sData);
				//---------------------------
				System.Security.Cryptography.RijndaelManaged aesObj = new System.Security.Cryptography.RijndaelManaged();
				// With a 256-bit block the IV must be 32 bytes, which CIV is. RijndaelManaged
				// defaults to CBC with PKCS7 padding, so the output is a whole number of 32-byte
				// blocks. An empty string encrypts to one padding block, which is 44 Base64
				// characters. FlushFinalBlock below writes that last padded block.
				aesObj.BlockSize = 256;
				aesObj.KeySize = 256;
				//---------------------------
				System.IO.MemoryStream memStream = new System.IO.MemoryStream();
				//---------------------------
				System.Security.Cryptography.CryptoStream cryptStream = 
				new System.Security.Cryptography.CryptoStream(memStream,aesObj.CreateEncryptor(WvPwdBuf,CIV), System.Security.Cryptography.CryptoStreamMode.Write);
				//---------------------------
				cryptStream.Write(cTextBuf, 0, cTextBuf.Length);
				//---------------------------
				cryptStream.FlushFinalBlock();
				//---------------------------
				sResult = System.Convert.ToBase64String(memStream.ToArray());
			}
			catch(Exception oError)
			{
				//---------------------------
				oLog.wV9("Encrypt(string sData ,string sPassword)",oError.Message);
			}
			//----------
			return sResult;
		}

		//*****************************************************
		/// <summary>
		/// Created :- 31-Dec-09
		///Start Encrypt
		///</summary>
		public void StartEncrypt()
		{

			//------------
			m_bIV = new Byte[] {
								 0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,
								 0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef,0x12,0x34,0x56,0x78,0x90,0xab,0xcd,0xef
							   };
			//-----------------
			try
			{
				//---------------------------
				m_sPassword  = m_sPassword.PadRight(32, '*');
				//---------------------------
				m_bKey = System.Text.Encoding.UTF8.GetBytes(m_sPassword.Substring(0, 32));
				// Same key derivation as in Encrypt: pad with '*', take 32 characters, and trim
				// the UTF-8 bytes to 32.
				System.Array.Resize(ref m_bKey, 32);
				//---------------------------
				m_oAes = new System.Security.Cryptography.RijndaelManaged();
				// The 256-bit block size matches the 32-byte m_bIV. A failure here leaves
				// m_oEncryptor null, so later EncryptString calls return an empty string.
				m_oAes.BlockSize = 256;
				m_oAes.KeySize = 256;
				//---------------------------
				m_oEncryptor = m_oAes.CreateEncryptor(m_bKey,m_bIV);
			}
			catch(Exception oError)
			{
				//---------------------------
				oLog.wV9("StartEncrypt()",oError.Message);
			}
		}

		///<param name="sData"></param>
		///<returns></returns>
		public System.String EncryptString(System.String sData)
		{
			//---------------------------
			System.String sResult=System.String.Empty;
			//-------------
			System.Byte[] cTextBuf;
			//---------
			try
			{
				//---------
				cTextBuf = System.Text.Encoding.UTF8.GetBytes(sData);
				//---------
				System.IO.MemoryStream memStream = new System.IO.MemoryStream();
				//---------------------------
				System.Security.Cryptography.CryptoStream cryptStream = 
				new System.Security.Cryptography.CryptoStream(memStream,m_oEncryptor,System.Security.Cryptography.CryptoStreamMode.Write);
				//---------------------------
				cryptStream.Write(cTextBuf, 0, cTextBuf.Length);
				//---------------------------
				cryptStream.FlushFinalBlock();
				//---------------------------
				sResult = System.Convert.ToBase64String(memStream.ToArray());
			}
			catch(Exception oError)
			{
				//---------------------------
				oLog.wV9("EncryptString()",oError.Message);
				//--------------------------
				sResult=System.String.Empty;
			}
			//----------
			return sResult;
		}

		///<summary>
		///Created :- 08-Aug-11
		///Stop Encrypt
		///</summary>
		public void StopEncrypt()
		{
			// m_bIV and m_bKey are cleared first. If StartEncrypt never ran and m_oAes is null,
			// the Clear call throws and is logged, and m_oEncryptor is left as it was.
			try
			{
				m_bIV=null;
				//---------------------------
				m_bKey=null;
				//---------------------------
				m_oAes.Clear();
				m_oAes=null;
				//---------------------------
				m_oEncryptor.Dispose();
				// From here on, EncryptString fails on the null encryptor and returns an empty
				// string until StartEncrypt runs again.
				m_oEncryptor=null;
			}
			catch(Exception oError)
			{
				//---------------------------
				oLog.wV9("StopEncrypt()",oError.Message);
			}
		}

		/// <summary>
		/// Only drops the log reference; the cipher fields are released by StopEncrypt, not here.
		/// </summary>
		public void Dispose()
		{
			if(oLog !=null)
			{
				oLog = null;
			}
		}
	}
}
