/*
 * Runs license-key activation in the background and reacts to the result by showing a message,
 * saving the key or restarting the program. dQbm checks the key on the calling thread, then hands
 * it to a BackgroundWorker whose OnActivateDoWork asks the license manager to verify it. Each
 * user-facing dialog is sent back to the WPF dispatcher through jQbI. The nested FEkX class shows
 * a wait cursor for the length of the verification. ActivationMessage holds a message and its
 * owner so that a parameterless Action can show it.
 */
using FQB5;
using hECL;
using hQMj;
using LQqO;
using LQxe;
using lcM;
using OQbf;
using qmW;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using HQb2;
using IEJ6;

namespace aQbD
{
    /// <summary>
    /// Instances need tQbR set to the owner window before any dialog is shown, because every
    /// message box uses it as its owner.
    /// </summary>
    internal class AQbe
    {
        static AQbe()
        {
            BECh.uEC7();
        }

        /// <summary>
        /// The worker is created and wired up first, but it only starts when the key is non-empty
        /// and AQM7 accepts it; otherwise a message is shown on the calling thread and the worker
        /// is never run.
        /// </summary>
        public void dQbm(string key)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(this.OnActivateDoWork);
            if (string.IsNullOrEmpty(key))
            {
                LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(BECh.EECs(-2101895058 ^ -2102116026)), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
            }
            else if (!this.licenseManager.AQM7(string.Empty, key, false))
            {
                LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(BECh.EECs(~1635110988 ^ -1635135845)), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
            }
            else
            {
                // The key travels as element zero of a string array, which OnActivateDoWork casts
                // back from e.Argument.
                backgroundWorker.RunWorkerAsync(new string[]
                {
                    key
                });
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the worker thread waits until the dialog is closed
        /// before it continues. Any exception, whether from the dispatcher or from the action
        /// itself, is swallowed here.
        /// </summary>
        public static void jQbI(Action action)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(action);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread, so every dialog goes through jQbI rather than touching the
        /// window directly.
        /// </summary>
        private void OnActivateDoWork(object sender, DoWorkEventArgs e)
        {
            string[] array = (string[])e.Argument;
            string key_data = array[0];
            IntPtr handle = IntPtr.Zero;
            // The using block turns the wait cursor on for the whole check and back off on
            // Dispose, even when the catch below handles an exception.
            using (new AQbe.FEkX(ref handle))
            {
                if (string.IsNullOrEmpty(key_data))
                {
                    AQbe.jQbI(new Action(this.ShowEmptyKeyMessage));
                }
                else if (!yQx7.iQzA())
                {
                    AQbe.jQbI(new Action(this.ShowNoConnectionMessage));
                }
                else
                {
                    try
                    {
                        int firstValue = 0;
                        int secondValue = 0;
                        GmM.eKeyActionToTake ekeyActionToTake;
                        // Only return values 1 and 0 are handled below; any other value ends the
                        // method without a message.
                        int act_count = this.licenseManager.vQM4(key_data, handle, 33, GmM.eVerificationTime.Register, out ekeyActionToTake, out firstValue, out secondValue);
                        this.RQbv.ucg("Action: " + Convert.ToString(ekeyActionToTake));
                        if (act_count == 1)
                        {
                            // When GQM3 accepts the action, fQMr decides between saving the key
                            // and restarting, restarting without saving, or reporting expiry.
                            if (this.licenseManager.GQM3(ekeyActionToTake))
                            {
                                // On success the key is stored in the registry before the
                                // confirmation is shown. Because jQbI blocks, the restart waits
                                // until the user dismisses the dialog.
                                if (this.licenseManager.fQMr(string.Empty, key_data, true, true))
                                {
                                    PQBl.vQBB(gQMs.HQgQ, key_data, Microsoft.Win32.RegistryValueKind.String);
                                    AQbe.jQbI(new Action(this.ShowActivatedMessage));
                                    PQBl.LQBc("ShowHelpMessages", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    // Starts a fresh instance of the same executable, then ends
                                    // this one with exit code 1.
                                    Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                    System.Windows.Forms.Application.Exit();
                                    Environment.Exit(1);
                                    Thread.Sleep(2000);
                                }
                                else if (!this.licenseManager.Expired())
                                {
                                    // The key is not saved on this path, but the help-message flag
                                    // is set and the program restarts in the same way.
                                    PQBl.LQBc("ShowHelpMessages", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                    System.Windows.Forms.Application.Exit();
                                    Environment.Exit(1);
                                }
                                else
                                {
                                    AQbe.jQbI(new Action(this.ShowExpiredMessage));
                                }
                            }
                            else
                            {
                                // Rejected actions are turned into text by HQM2. The action is
                                // mapped to ACTIVATION_MESSAGES through its integer value, so the
                                // two enums must share numbering. For example, an action whose
                                // value is 5 selects the message member whose value is 5.
                                AQbe.ActivationMessage activationMessage = new AQbe.ActivationMessage();
                                activationMessage.owner = this;
                                activationMessage.message = this.licenseManager.HQM2((GmM.ACTIVATION_MESSAGES)Enum.Parse(typeof(GmM.ACTIVATION_MESSAGES), ((int)ekeyActionToTake).ToString()));
                                // For KEY_BAD_EXPIRE_IT, a fixed expiry text replaces the mapped
                                // message only when both CQMn and Expired are true.
                                if (ekeyActionToTake == GmM.eKeyActionToTake.KEY_BAD_EXPIRE_IT)
                                {
                                    if (this.licenseManager.CQMn() && this.licenseManager.Expired())
                                    {
                                        AQbe.jQbI(new Action(this.ShowKeyExpiredMessage));
                                    }
                                    else
                                    {
                                        AQbe.jQbI(new Action(activationMessage.ShowExpireKeyMessage));
                                    }
                                }
                                else
                                {
                                    AQbe.jQbI(new Action(activationMessage.ShowKeyMessage));
                                }
                            }
                        }
                        else if (act_count == 0)
                        {
                            // This branch mirrors the success path above, but passes false as the
                            // last argument to fQMr, shows no confirmation and exits with -1.
                            if (this.licenseManager.fQMr(string.Empty, key_data, true, false))
                            {
                                PQBl.vQBB(gQMs.HQgQ, key_data, Microsoft.Win32.RegistryValueKind.String);
                                PQBl.LQBc("ShowHelpMessages", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                System.Windows.Forms.Application.Exit();
                                Environment.Exit(-1);
                            }
                            else
                            {
                                // A new aQbU instance is created for this expiry check instead of
                                // reusing licenseManager.
                                aQbU license = new aQbU();
                                if (!license.Expired())
                                {
                                    PQBl.LQBc("ShowHelpMessages", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    Process.Start(System.Windows.Forms.Application.ExecutablePath);
                                    System.Windows.Forms.Application.Exit();
                                    Environment.Exit(-1);
                                }
                                else
                                {
                                    AQbe.jQbI(new Action(this.ShowActivationFailedMessage));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are only logged under "Activate_File"; the user sees no dialog
                        // for them.
                        this.RQbv.HcS("Activate_File", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// RQbv is the logger used for the action trace and for errors during activation.
        /// </summary>
        public AQbe()
        {
            jEJB.PE0K();
            this.licenseManager = new aQbU();
            this.RQbv = new Ucb();
        }

        /// <summary>
        /// This method and the ones below it show fixed resource strings, chosen by index, in the
        /// same asterisk OK box.
        /// </summary>
        private void ShowEmptyKeyMessage()
        {
            LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(4), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        private void ShowNoConnectionMessage()
        {
            LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(5), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        private void ShowActivatedMessage()
        {
            // The loaded text is a format string, and PQBl.xQBw is substituted into it.
            LQqO.iQq1.VQqX(this.tQbR, string.Format(uQbp.LoadString(6), PQBl.xQBw), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        private void ShowExpiredMessage()
        {
            LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(BECh.EECs(~-1545980779 ^ 1546006104)), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        private void ShowKeyExpiredMessage()
        {
            LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(463), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        private void ShowActivationFailedMessage()
        {
            LQqO.iQq1.VQqX(this.tQbR, uQbp.LoadString(BECh.EECs(1580054642 ^ 1580096832)), gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
        }

        /// <summary>
        /// Created in the constructor and used by both dQbm and the worker.
        /// </summary>
        private aQbU licenseManager;

        public Window tQbR;

        public Ucb RQbv;

        /// <summary>
        /// Disposable scope that switches Application.UseWaitCursor on while it is alive.
        /// windowHandle is static, so all instances share it, and the parameterless constructor
        /// reuses whatever handle was stored last.
        /// </summary>
        public class FEkX : IDisposable
        {
            [DllImport("user32.dll")]
            private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

            static FEkX()
            {
                BECh.uEC7();
                jEJB.PE0K();
                AQbe.FEkX.windowHandle = IntPtr.Zero;
            }

            public FEkX()
            {
                jEJB.PE0K();
                AQbe.FEkX.dEko(true);
            }

            /// <summary>
            /// The handle is only read and stored, never written back through the ref parameter.
            /// </summary>
            public FEkX(ref IntPtr handle)
            {
                jEJB.PE0K();
                AQbe.FEkX.windowHandle = handle;
                AQbe.FEkX.dEko(true);
            }

            public void Dispose()
            {
                AQbe.FEkX.dEko(false);
            }

            public static bool qEkN()
            {
                return System.Windows.Forms.Application.UseWaitCursor;
            }

            /// <summary>
            /// Returns early when the state is already set, so nested scopes don't resend the
            /// message. In that case, though, an inner Dispose still switches the cursor off for
            /// the outer scope.
            /// </summary>
            public static void dEko(bool value)
            {
                if (value == System.Windows.Forms.Application.UseWaitCursor)
                {
                    return;
                }
                System.Windows.Forms.Application.UseWaitCursor = value;
                // Message 32 is WM_SETCURSOR. It is sent with the window as wParam and 1 as lParam
                // so the new cursor appears without the mouse having to move.
                AQbe.FEkX.SendMessage(AQbe.FEkX.windowHandle, 32, AQbe.FEkX.windowHandle, (IntPtr)1);
            }

            private static IntPtr windowHandle;
        }

        /// <summary>
        /// Captures the message text and the owning AQbe so the dialog call can be queued on the
        /// dispatcher as a plain Action.
        /// </summary>
        private sealed class ActivationMessage
        {
            static ActivationMessage()
            {
                BECh.uEC7();
            }

            public ActivationMessage()
            {
                jEJB.PE0K();
            }

            /// <summary>
            /// Both methods currently show the same message box; only the call site chooses between
            /// them.
            /// </summary>
            internal void ShowExpireKeyMessage()
            {
                LQqO.iQq1.VQqX(this.owner.tQbR, this.message, gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
            }

            internal void ShowKeyMessage()
            {
                LQqO.iQq1.VQqX(this.owner.tQbR, this.message, gQMs.JQSr, MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
            }

            public string message;

            public AQbe owner;
        }
    }
}
