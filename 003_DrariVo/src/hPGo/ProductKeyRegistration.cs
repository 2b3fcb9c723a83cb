/*
 * Registers a product key. A quick local check runs on the calling thread, then the licensing work
 * runs on a BackgroundWorker. The shared licenseManager field performs the pre-check in Register
 * and every call in RegisterWorker_DoWork. The worker cannot touch WPF directly, so each message
 * box goes through InvokeOnUI. While the worker runs, WaitCursor shows the application-wide wait
 * cursor. When registration succeeds or needs a restart, the code writes the key and an
 * "apprestarted" flag to the registry, starts a new copy of the executable and ends the current
 * process.
 */
using gPCY;
using LPH3;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using ieA;
using hPGs;
using gPkG;
using p6u;

namespace hPGo
{
    internal class ProductKeyRegistration
    {
        /// <summary>
        /// One instance serves both the pre-check and the worker, so any state the pre-check leaves
        /// in it is still there when the worker runs.
        /// </summary>
        private DPkW.dPGz licenseManager = new DPkW.dPGz();
        public Window OwnerWindow;
        /// <summary>
        /// Only a non-empty key that passes QPkd reaches the worker. Every other key gets the same
        /// message box on the caller's thread.
        /// </summary>
        public void Register(string key)
        {
            // A new worker is made on each call. Its DoWork handler is attached before the checks,
            // but it only runs when the last branch calls RunWorkerAsync.
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(RegisterWorker_DoWork);
            if (string.IsNullOrEmpty(key))
            {
                LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("KEY_Valid_REG"), gPkG.GPkA.hPiD, System.Windows.MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
            }
            else if (!licenseManager.QPkd(string.Empty, key, false))
            {
                LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("KEY_Valid_REG"), gPkG.GPkA.hPiD, System.Windows.MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
            }
            else
            {
                // The key is wrapped in a one-element array. RegisterWorker_DoWork unwraps it by
                // casting args.Argument and reading index 0.
                worker.RunWorkerAsync(new string[] { key });
            }
        }
        /// <summary>
        /// Runs the action on the WPF application dispatcher and discards any exception raised
        /// while dispatching or running it.
        /// </summary>
        public static void InvokeOnUI(System.Action action)
        {
            try
            {
                // Dispatcher.Invoke is synchronous, so the worker thread waits here until the
                // action returns, for example until the user closes a message box.
                System.Windows.Application.Current.Dispatcher.Invoke(action);
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Turns the WinForms application-wide wait cursor on when constructed and off when
        /// disposed, so a using block covers exactly the worker's processing.
        /// </summary>
        public class WaitCursor : System.IDisposable
        {
            /// <summary>
            /// This handle is static, so every instance shares it. Each construction through the
            /// ref overload overwrites the value for all instances.
            /// </summary>
            private static System.IntPtr windowHandle = System.IntPtr.Zero;
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);
            public WaitCursor()
            {
                Enabled = true;
            }
            public WaitCursor(ref IntPtr handle)
            {
                windowHandle = handle;
                Enabled = true;
            }
            public void Dispose()
            {
                Enabled = false;
            }
            /// <summary>
            /// The flag is static, so two overlapping WaitCursor scopes share it, and the first
            /// Dispose turns the cursor off for both.
            /// </summary>
            public static bool Enabled
            {
                get
                {
                    return System.Windows.Forms.Application.UseWaitCursor;
                }
                set
                {
                    // The flag is changed and the message sent only when the value actually
                    // differs, so setting it to its current value does nothing.
                    if (value != System.Windows.Forms.Application.UseWaitCursor)
                    {
                        System.Windows.Forms.Application.UseWaitCursor = value;
                        SendMessage(windowHandle, 0x20, windowHandle, (System.IntPtr)1);
                    }
                }
            }
        }
        /// <summary>
        /// Logs the key action status and any exception caught in the worker.
        /// </summary>
        public ieA.yet logger = new ieA.yet();
        private void RegisterWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs args)
        {
            string[] arguments = (string[])args.Argument;
            string key = arguments[0];
            // The handle starts as IntPtr.Zero. WaitCursor stores it as its window handle, and the
            // same value goes to nPkg.
            IntPtr handle = System.IntPtr.Zero;
            using (ProductKeyRegistration.WaitCursor waitCursor = new WaitCursor(ref handle))
            {
                // Repeats the empty-key check with a different message, because the worker reads
                // the key from args rather than from Register.
                if (string.IsNullOrEmpty(key))
                {
                    InvokeOnUI(() =>
                    {
                        LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("STR_MSG_ENTER_SERIAL_KEY"), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                    });
                    return;
                }
                // When sEWM returns false, the worker shows the internet-required message and
                // returns before any licensing call.
                if (!QPzH.CPzd.sEWM())
                {
                    InvokeOnUI(() =>
                    {
                        LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("STR_MSG_INTERNET_REQUIRED_FOR_ACTIVATION"), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                    });
                    return;
                }
                try
                {
                    // The locals need starting values before the out call, and nPkg overwrites
                    // them.
                    p6u.m6y.eKeyActionToTake keyAction = p6u.m6y.eKeyActionToTake.KEY_RESERVED;
                    int firstValue = 0;
                    int secondValue = 0;
                    // The literals 33 and eVerificationTime.Register are passed as they stand.
                    // Only result values 1 and 0 are handled below. Any other value is only
                    // logged.
                    int result = licenseManager.nPkg(key, handle, 33, p6u.m6y.eVerificationTime.Register, out keyAction, out firstValue, out secondValue);
                    logger.nef("Key Status : " + Convert.ToString(keyAction));
                    if (result == 1)
                    {
                        // When SPkn accepts the key action, EPkD is tried with its last flag true.
                        // When SPkn rejects it, the action is turned into a user message.
                        if (licenseManager.SPkn(keyAction))
                        {
                            if (licenseManager.EPkD(string.Empty, key, true, true))
                            {
                                // The key is written to the registry before the success box
                                // appears, so it is stored even if the process ends right after
                                // the restart.
                                LPC3.gPC0(gPkG.GPkA.sPce, key, Microsoft.Win32.RegistryValueKind.String);
                                InvokeOnUI(() =>
                                {
                                    LPH3.EPHJ.aPHa(OwnerWindow, string.Format(hPGs.BPGj.LoadString("STR_MSG_REGISTERATION_SUCCESS"), LPC3.dPCc), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                });
                                // Restart sequence: set the "apprestarted" DWORD to 1, launch the
                                // same executable, then end this process with exit code 1.
                                LPC3.YPCM("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                System.Windows.Forms.Application.Exit();
                                System.Environment.Exit(1);
                                System.Threading.Thread.Sleep(2000);
                            }
                            else
                            {
                                // Even after EPkD fails, the process still restarts when the
                                // license is not expired. Only an expired license shows the
                                // maximum-keys message.
                                if (!licenseManager.Expired())
                                {
                                    LPC3.YPCM("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                    System.Windows.Forms.Application.Exit();
                                    System.Environment.Exit(1);
                                }
                                else
                                {
                                    InvokeOnUI(() =>
                                    {
                                        LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("Maximum_AllowKey_Error"), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                    });
                                }
                            }
                        }
                        else
                        {
                            System.Type messageEnumType = typeof(p6u.m6y.ACTIVATION_MESSAGES);
                            int keyActionValue = (int)keyAction;
                            // The key action is mapped to ACTIVATION_MESSAGES by its numeric
                            // value. For example, an action whose underlying value is 3 becomes
                            // "3", which parses to the ACTIVATION_MESSAGES member with value 3.
                            p6u.m6y.ACTIVATION_MESSAGES activationMessage = (p6u.m6y.ACTIVATION_MESSAGES)Enum.Parse(messageEnumType, "" + keyActionValue);
                            string sMessage = licenseManager.mPks(activationMessage);
                            if (keyAction == p6u.m6y.eKeyActionToTake.KEY_BAD_EXPIRE_IT)
                            {
                                // For KEY_BAD_EXPIRE_IT, the subscription-expired text replaces
                                // the mapped message only when VPk4 and Expired both return true.
                                if (licenseManager.VPk4() && licenseManager.Expired())
                                {
                                    InvokeOnUI(() => 
                                    {
                                        LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("Subs_Exp_Error"), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                    });
                                }
                                else
                                {
                                    InvokeOnUI(() =>
                                    {
                                        LPH3.EPHJ.aPHa(OwnerWindow, sMessage, gPkG.GPkA.hPiD, System.Windows.MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                    });
                                }
                            }
                            else
                            {
                                InvokeOnUI(() =>
                                {
                                    LPH3.EPHJ.aPHa(OwnerWindow, sMessage, gPkG.GPkA.hPiD, System.Windows.MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                });
                            }

                        }
                    }
                    else if (result == 0)
                    {
                        // This branch mirrors the result-1 branch but passes false as EPkD's last
                        // flag, shows no success box and exits with -1.
                        if (licenseManager.EPkD(string.Empty, key, true, false))
                        {
                            LPC3.gPC0(gPkG.GPkA.sPce, key, Microsoft.Win32.RegistryValueKind.String);
                            LPC3.YPCM("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                            System.Windows.Forms.Application.Exit();
                            System.Environment.Exit(-1);
                        }
                        else
                        {
                            // The expiry check here uses a newly constructed dPGz rather than the
                            // shared licenseManager field.
                            DPkW.dPGz freshLicenseManager = new DPkW.dPGz();
                            if (!freshLicenseManager.Expired())
                            {
                                LPC3.YPCM("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                System.Windows.Forms.Application.Exit();
                                System.Environment.Exit(-1);
                            }
                            else
                            {
                                InvokeOnUI(() =>
                                {
                                    LPH3.EPHJ.aPHa(OwnerWindow, hPGs.BPGj.LoadString("Maximum_AllowKey_Error"), gPkG.GPkA.hPiD, System.Windows.MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                                });
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Every exception from the licensing, registry or restart calls ends here and
                    // is logged under a fixed label. The worker then finishes without showing
                    // anything to the user.
                    logger.gek("CbtnRegister_Click(object sender, EventArgs e)", ex.Message);
                }
            }
        }
    }
}
