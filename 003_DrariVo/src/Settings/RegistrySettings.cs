using System;
using Microsoft.Win32;

namespace Settings
{
	internal static class RegistrySettings
	{
		///<summary>
		///Created :- Nov-09
		///To get the Delete permanently info and set it into the registry
		///</summary>
		public static short DeletePermanently
		{
			get
			{
				//-------------
				return 0x01;
			}
			set
			{
				//------------------
				Definitions.Enumerations.eRegistryKeys key = Definitions.Enumerations.eRegistryKeys.DeletePermanently;
				//------------------
				WriteValue(key.ToString(),value, RegistryValueKind.DWord);
			}
		}

		///<summary>
		///Created :- Nov-09
		///To get the Excluded Files from registry and save them into registry
		///</summary>
		public static System.String ExcludedFiles
		{
			get
			{
				//---------------------------------
				Definitions.Enumerations.eRegistryKeys key = Definitions.Enumerations.eRegistryKeys.ExcludedFiles;
				//---------------------------------
				return ReadValue(key.ToString(),null, Microsoft.Win32.RegistryValueKind.String);
			}
			set
			{
				//------------------
				Definitions.Enumerations.eRegistryKeys key = Definitions.Enumerations.eRegistryKeys.ExcludedFiles;
				//------------------
				WriteValue(key.ToString(),value, Microsoft.Win32.RegistryValueKind.String);
			}
		}

		///<summary>
		///Created :- Nov-09
		///To get the Excluded Folders from registry and save them into registry
		///</summary>
		public static System.String ExcludedFolders
		{
			get
			{
				//---------------------------------
				Definitions.Enumerations.eRegistryKeys key = Definitions.Enumerations.eRegistryKeys.ExcludedFolders;
				//---------------------------------
				return ReadValue(key.ToString(),null, Microsoft.Win32.RegistryValueKind.String);
			}
			set
			{
				//------------------
				Definitions.Enumerations.eRegistryKeys key = Definitions.Enumerations.eRegistryKeys.ExcludedFolders;
				//------------------
				WriteValue(key.ToString(),value, Microsoft.Win32.RegistryValueKind.String);
			}
		}

		///<summary>
		///Created :- Nov-09
		///To get the Software Registry Folder 
		///</summary>
		public static System.String RegistryPath
		{
			get
			{
				//---------
				System.String SoftwareFolder = "Software\\";
				//---------
				System.String RegistryPath = SoftwareFolder + cqVA.pqVB.GetCompanyName()+"\\"+cqVA.pqVB.ProductName;
				//---------
				return RegistryPath;
			}
		}

		///<summary>
		///Read from registry; used for application settings
		///</summary>
		///<param name="keyName" ></param>
		///<param name="value" ></param>
		///<remarks>Checks for validation; if not valid creates key with default value</remarks>
		///<returns>System.String</returns>
		private static System.String ReadValue(System.String keyName, object value, RegistryValueKind type) 
		{
			//----------------------
			System.String keyValue = null;
			//----------------------
			Microsoft.Win32.RegistryKey storageKey=null;
			//----------------------
			try
			{
				//----------------------
				storageKey = RootKey.OpenSubKey(RegistrySettings.RegistryPath);
				//----------------------
				if (storageKey == null) 
				{ 
					//----------
					return null; 
				}
				//----------------------
				try 
				{
				    keyValue = System.Convert.ToString(storageKey.GetValue(keyName.ToUpper()));
				    //----------------
				    if (string.IsNullOrEmpty(keyValue) && WriteValue(keyName, value, type)) 
				    {
				        //rather than just returning the intended false value try another method
				        try 
				        {
				            //----------------
				            keyValue = System.Convert.ToString(storageKey.GetValue(keyName.ToUpper()));
				        } 
				        catch 
				        { 
				            keyValue = null; 
				        }
				    }
				} 
				catch (Exception ex) 
				{
				    cqVA.pqVB.SharedLog.YVq("RegistryTool- Read:: OpenSubKey : keyName : " + keyName + " Value :" + Convert.ToString(value), ex);
				    keyValue = null;
				}
			}
			catch(Exception oError)
			{
				//--------
				cqVA.pqVB.SharedLog.YVq("RegistryTool:: OpenSubKey : ", oError); 
				//--------
			}
			//----------------------
			return keyValue;
		}

		///<summary>
		///To write in to registry
		///</summary>
		///<param name="keyName" ></param>
		///<param name="value" ></param>
		///<returns>bool</returns>
		private static bool WriteValue(System.String keyName, object value, RegistryValueKind type) 
		{
			//----------------------
			Microsoft.Win32.RegistryKey storageKey;
			//----------------------
			try
			{
				//----------------------
				if (value == null) 
				{ 
					//----------
					return false; 
				}
				//----------------------
				storageKey = RootKey.CreateSubKey(RegistrySettings.RegistryPath);
                //----------------------
				storageKey.SetValue(keyName.ToUpper(), value, type); 
				//----------------------
				return true;
			}
			catch(Exception oError)
			{
				//--------
				cqVA.pqVB.SharedLog.YVq("RegistryTool:: Write() : keyName : " + keyName + " Value :" + Convert.ToString(value), oError); 
				//--------
				return false;
			}
		}

		// Root Key
		private static Microsoft.Win32.RegistryKey RootKey = Microsoft.Win32.Registry.CurrentUser;

	//**********************************
	}
}
