/*
 * Sets and removes a command on the shell verbs of the Unknown file class under
 * HKEY_LOCAL_MACHINE\SOFTWARE\Classes\Unknown\shell. The command runs the file at the path
 * AVo.gVH.AwY() returns with "-scanunknown" and the chosen file. AddUnknownFileExtEntry saves the
 * previous command in a value named AVo.gVH.zRW() plus ".bak", and RemoveUnknownFileExtEntry
 * writes it back, so Remove restores only after an Add. Both pick their verb pair from
 * gPkG.GPkA.mPfV() and need the same result to reach the same keys. Errors are logged through
 * YBY.OB3.cBM, not thrown.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace ShellIntegration {
    public class UnknownFileHandler {
        /// <summary>
        /// True only when the file exists; the registry is not consulted.
        /// </summary>
        public bool IsHelperInstalled() {
            bool installed = true;
            if (!File.Exists(AVo.gVH.AwY()))
                installed = false;
            return installed;
        }

        /// <summary>
        /// Checks "openas" and "opendlg" whatever mPfV returns, and a verb with no command key
        /// counts as matching. The test is a case-insensitive substring search, so a command
        /// starting with "C:\Tools\App.exe" matches the path "c:\tools\app.exe". A registry error
        /// is logged and the result so far is returned.
        /// </summary>
        public bool CheckIfFileHelperExists() {
            bool exists = true;
            string[] verbs = new string[] {
                "openas",
                "opendlg"
            };
            try {
                for (int index = 0; index < verbs.Length; index++) {
                    RegistryKey commandKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\Classes\\Unknown\\shell\\{0}\\command", verbs[index]));
                    if (commandKey != null) {
                        string command = Convert.ToString(commandKey.GetValue(string.Empty, string.Empty));
                        if (!command.ToLower().Contains(AVo.gVH.AwY().ToLower())) {
                            exists = false;
                            commandKey.Close();
                            break;
                        }
                        commandKey.Close();
                    }
                }
            } catch (Exception ex) {
                YBY.OB3.cBM(string.Format("{0}|CheckIfFileHelperExists()|error:{1}", this, ex.Message));
            }
            return exists;
        }

        public void AddUnknownFileExtEntry() {
            string[] verbs = null;
            if (gPkG.GPkA.mPfV())
                verbs = new string[] {
                    "openas",
                    "openwithsetdefaulton"
                };
            else
                verbs = new string[] {
                    "openas",
                    "opendlg"
                };
            try {
                // Nothing is registered while that file is absent.
                if (!File.Exists(AVo.gVH.AwY()))
                    return;
                for (int index = 0; index < verbs.Length; index++) {
                    try {
                        // The verb key is created only when absent, with single-item selection and
                        // an empty command subkey. This step has its own try, so a failure is
                        // logged and the command step below still runs for the same verb.
                        if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\Classes\\Unknown\\shell\\{0}", verbs[index])) == null) {
                            RegistryKey verbKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(string.Format("SOFTWARE\\Classes\\Unknown\\shell\\{0}", verbs[index]));
                            if (verbKey != null) {
                                verbKey.SetValue("MultiSelectModel", "Single");
                                if (verbs[index] == "opendlg")
                                    verbKey.SetValue("LegacyDisable", "");
                                verbKey.CreateSubKey("command");
                            }
                        }
                    } catch (Exception ex) {
                        YBY.OB3.cBM(string.Format("{0}|AddUnknownFileExtEntry()|error:{1}", this, ex.Message));
                    }
                    // Opened writable; if the key still does not exist, this verb is skipped
                    // silently.
                    RegistryKey commandKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\Classes\\Unknown\\shell\\{0}\\command", verbs[index]), true);
                    if (commandKey != null) {
                        // The backup is written only when none exists, so a second Add keeps the
                        // earlier command instead of saving this program's own command as the
                        // backup.
                        if (commandKey.GetValue(AVo.gVH.zRW() + ".bak") == null) {
                            string command = Convert.ToString(commandKey.GetValue(string.Empty));
                            // An empty or missing command is backed up as a rundll32 call to
                            // shell32's OpenAs_RunDLL, so Remove has a command to write back.
                            if (string.IsNullOrEmpty(command)) {
                                string rundllPath = Path.Combine(QPzH.CPzd.sEW5(p6u.m6y.CSIDL.CSIDL_SYSTEMX86), "rundll32.exe");
                                string shellPath = Path.Combine(QPzH.CPzd.sEW5(p6u.m6y.CSIDL.CSIDL_SYSTEM), "shell32.dll");
                                command = string.Format("{0} {1},OpenAs_RunDLL %1", rundllPath, shellPath);
                            }
                            commandKey.SetValue(AVo.gVH.zRW() + ".bak", command);
                        }
                        // The shell runs a DelegateExecute handler in place of the default
                        // command, so under mPfV it is moved to "DelegateExecute.bak" and deleted.
                        if (gPkG.GPkA.mPfV() && commandKey.GetValue("DelegateExecute") != null) {
                            commandKey.SetValue("DelegateExecute.bak", commandKey.GetValue("DelegateExecute", string.Empty));
                            commandKey.DeleteValue("DelegateExecute");
                        }
                        // The path and %1 are quoted so paths with spaces reach the program as
                        // single arguments.
                        commandKey.SetValue(string.Empty, "\"" + AVo.gVH.AwY() + "\" -scanunknown \"%1\"");
                        commandKey.Close();
                    }
                }
            } catch (Exception ex) {
                YBY.OB3.cBM(string.Format("{0}|AddUnknownFileExtEntry()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Writes each backup back as the default command but leaves the backup value and any verb
        /// keys Add created; a verb with no backup is logged and keeps its current command.
        /// </summary>
        public void RemoveUnknownFileExtEntry() {
            string[] verbs = null;
            if (gPkG.GPkA.mPfV())
                verbs = new string[] {
                    "openas",
                    "openwithsetdefaulton"
                };
            else
                verbs = new string[] {
                    "openas",
                    "opendlg"
                };
            try {
                for (int index = 0; index < verbs.Length; index++) {
                    RegistryKey commandKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\Classes\\Unknown\\shell\\{0}\\command", verbs[index]), true);
                    if (commandKey != null) {
                        if (commandKey.GetValue(AVo.gVH.zRW() + ".bak") != null)
                            commandKey.SetValue(string.Empty, commandKey.GetValue(AVo.gVH.zRW() + ".bak"));
                        else
                            YBY.OB3.cBM(string.Format("{0}|RemoveUnknownFileExtEntry()|error:key not found {1}|{2}", this, verbs[index], AVo.gVH.zRW() + ".bak"));
                        if (gPkG.GPkA.mPfV() && commandKey.GetValue("DelegateExecute.bak") != null) {
                            commandKey.SetValue("DelegateExecute", commandKey.GetValue("DelegateExecute.bak", string.Empty));
                            commandKey.DeleteValue("DelegateExecute.bak");
                        }
                        commandKey.Close();
                    }
                }
            } catch (Exception ex) {
                YBY.OB3.cBM(string.Format("{0}|RemoveUnknownFileExtEntry()|error:{1}", this, ex.Message));
            }
        }
    }
}
