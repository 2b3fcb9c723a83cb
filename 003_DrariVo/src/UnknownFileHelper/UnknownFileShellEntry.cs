using System;
using System.IO;
using Microsoft.Win32;

namespace UnknownFileHelper
{

	/// <summary>
	/// Adds, checks and removes the entry under Unknown\shell that sends files with unknown
	/// extensions to the helper GetFileTypeHelperPath returns.
	/// </summary>
	public class UnknownFileShellEntry
    {

		public bool FileHelperExists()
		{

			bool vFileExists = true;

			if (!File.Exists(wkC.gk2.GetFileTypeHelperPath()))
			{
				vFileExists = false;
			}

			return vFileExists;
        }

		/// <summary>
		/// True also when a command key is missing; false only when an existing command does not
		/// mention the helper path.
		/// </summary>
		public bool CheckIfFileHelperExists()
		{
			var vExists = true;
			string[] vExtArray = { "openas", "opendlg" };
			
			try
			{
				for (int i = 0; i < vExtArray.Length; i++)
				{

                    RegistryKey vKeyUnknownCommand = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Classes\Unknown\shell\{0}\command", vExtArray[i]));
                    if (vKeyUnknownCommand != null)
					{
						var vValueUnknownCommand = Convert.ToString(vKeyUnknownCommand.GetValue(string.Empty, string.Empty));
						if (!vValueUnknownCommand.ToLower().Contains(wkC.gk2.GetFileTypeHelperPath().ToLower()))
						{
							vExists = false;
                            vKeyUnknownCommand.Close();
                            break;
						}
                        vKeyUnknownCommand.Close();

                    }
				}

			}
			catch (Exception ex)
			{
				bDP.yDo.YDJ(string.Format("{0}|CheckIfFileHelperExists()|error:{1}", this, ex.Message));
            }

            return vExists;
		}

        public void AddUnknownFileExtEntry()
        {
			string[] vExtArray = null;
			// IsWindows8OrLater picks the verb set; oiw and RemoveUnknownFileExtEntry must choose the same set or removal misses the
			// keys added.
			if (cqVA.pqVB.IsWindows8OrLater())
			{
				vExtArray = new string[] { "openas", "openwithsetdefaulton" };
			}
			else
			{
				vExtArray = new string[] { "openas", "opendlg" };
			}

			try
			{
				if (!File.Exists(wkC.gk2.GetFileTypeHelperPath()))
				{
					return;
				}                

				for (int i = 0; i < vExtArray.Length; i++)
				{
                    try
                    {
                        if (Registry.LocalMachine.OpenSubKey(
                            string.Format(@"SOFTWARE\Classes\Unknown\shell\{0}", vExtArray[i])) == null)
                        {
                            var vKeyUnknown = Registry.LocalMachine.CreateSubKey(
                                string.Format(@"SOFTWARE\Classes\Unknown\shell\{0}", vExtArray[i]));
                            if (vKeyUnknown != null)
                            {
                                vKeyUnknown.SetValue("MultiSelectModel", "Single");
                                // LegacyDisable is set only on a newly created opendlg key.
                                if (vExtArray[i] == "opendlg")
                                {
                                    //防止无法显示右键菜单
                                    vKeyUnknown.SetValue("LegacyDisable", "");
                                }
                                vKeyUnknown.CreateSubKey("command");
                            }
                        }
					}
					catch (Exception ex)
					{
                        bDP.yDo.YDJ(string.Format("{0}|AddUnknownFileExtEntry()|error:{1}", this, ex.Message));
                    }

                    var vKeyUnknownCommand = Registry.LocalMachine.OpenSubKey(
                        string.Format(@"SOFTWARE\Classes\Unknown\shell\{0}\command", vExtArray[i]), true);
					if (vKeyUnknownCommand != null)
					{
						// The original command is backed up only once, so running oiw again never
						// overwrites the backup with the helper's own command.
						if (vKeyUnknownCommand.GetValue(wkC.gk2.QkH() + ".bak") == null)
						{
							//备份原始值
							var vValueUnknownCommand = Convert.ToString(vKeyUnknownCommand.GetValue(string.Empty));
							// An empty original gets the shell Open With command stored as the
							// backup, so removal always has something to restore.
							if (string.IsNullOrEmpty(vValueUnknownCommand))
							{
								var vRundll32Path = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_SYSTEMX86), "rundll32.exe");
								var vShell32Path = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_SYSTEM), "shell32.dll");
								vValueUnknownCommand = string.Format("{0} {1},OpenAs_RunDLL %1", vRundll32Path, vShell32Path);
							}
                            vKeyUnknownCommand.SetValue(wkC.gk2.QkH() + ".bak", vValueUnknownCommand);
                        }

						if (cqVA.pqVB.IsWindows8OrLater())
						{
							// DelegateExecute is moved to a .bak value and removed before the
							// helper command is written.
							if (vKeyUnknownCommand.GetValue("DelegateExecute") != null)
							{
								vKeyUnknownCommand.SetValue("DelegateExecute.bak", vKeyUnknownCommand.GetValue("DelegateExecute", string.Empty));
                                vKeyUnknownCommand.DeleteValue("DelegateExecute");
							}
						}
                        // %1 is quoted so paths with spaces arrive as one argument.
                        vKeyUnknownCommand.SetValue(string.Empty, "\"" + wkC.gk2.GetFileTypeHelperPath() + "\" -scanunknown \"%1\"");
                        vKeyUnknownCommand.Close();

					}
				}
			}
			catch (Exception ex)
			{
                bDP.yDo.YDJ(string.Format("{0}|AddUnknownFileExtEntry()|error:{1}", this, ex.Message));
            }              
        }

		public void RemoveUnknownFileExtEntry()
		{
            string[] vExtArray = null;
            if (cqVA.pqVB.IsWindows8OrLater())
            {
                vExtArray = new string[] { "openas", "openwithsetdefaulton" };
            }
            else
            {
                vExtArray = new string[] { "openas", "opendlg" };
            }
            
            try
			{
				for (int i = 0; i < vExtArray.Length; i++)
				{
					try
					{
                        //LocalKey（Software\Classes\Unknown\shell\openas、Software\CLASSES\Unknown\shell\opendlg）

						var vKeyUnknownCommand = Registry.LocalMachine.OpenSubKey(
							string.Format(@"SOFTWARE\Classes\Unknown\shell\{0}\command", vExtArray[i]), true);
						if (vKeyUnknownCommand != null)
						{
							// Without a backup the helper command stays in place and only a log
							// line is written.
							if (vKeyUnknownCommand.GetValue(wkC.gk2.QkH() + ".bak") != null)
							{
                                vKeyUnknownCommand.SetValue(string.Empty, vKeyUnknownCommand.GetValue(wkC.gk2.QkH() + ".bak"));
							}
							else
							{
                                bDP.yDo.YDJ(string.Format("{0}|RemoveUnknownFileExtEntry()|error:key not found {1}|{2}", 
                                    this, vExtArray[i], wkC.gk2.QkH() + ".bak"));
							}

							//恢复参数
							if (cqVA.pqVB.IsWindows8OrLater())
							{
								if (vKeyUnknownCommand.GetValue("DelegateExecute.bak") != null)
								{
									vKeyUnknownCommand.SetValue("DelegateExecute", vKeyUnknownCommand.GetValue("DelegateExecute.bak", string.Empty));
									vKeyUnknownCommand.DeleteValue("DelegateExecute.bak");
								}
							}

							vKeyUnknownCommand.Close();
						}						
					}
					catch (Exception ex)
					{
                        bDP.yDo.YDJ(string.Format("{0}|RemoveUnknownFileExtEntry()|error:{1}", this, ex.Message));
                    }

                }
			}
			catch (Exception ex)
			{
                bDP.yDo.YDJ(string.Format("{0}|RemoveUnknownFileExtEntry()|error:{1}", this, ex.Message));
            }
          
        }
	}
}
