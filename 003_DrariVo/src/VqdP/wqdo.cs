using System;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace VqdP
{
    /// <summary>
    /// Stand-in for the outside licensing library (the native apcsys.dll that Dlk7/jlkL.cs calls,
    /// which is not part of the program): the licence state, registered, expired, days left and
    /// key. Only the library can say that a key is registered, once the licence server confirmed
    /// it; the server is not reached here and its stand-in refuses every key, so the program is
    /// never registered, whatever values are stored under its key. Expired, days left and the key
    /// are read from what registration stores (Expired, Days, Key).
    /// </summary>
    public class wqdo
    {
        /// <summary>The status mqVK returns when the library answered (its action says what the answer is).</summary>
        public const int Answered = 1;

        /// <summary>The status mqVK returns when the check failed or the machine is offline.</summary>
        public const int Failed = 0;

        /// <summary>The stored key; empty when registration stored none.</summary>
        public string iqVd()
        {
            return Convert.ToString(wkC.gk2.LkM("Key", string.Empty)).Trim();
        }

        /// <summary>
        /// Registered: only a key the licence server confirmed makes the program registered. The
        /// server's stand-in confirms none, so no stored value (Key, Registered) counts.
        /// </summary>
        public bool VqVN()
        {
            return false;
        }

        /// <summary>Expired, as registration stored it.</summary>
        public bool Expired()
        {
            return ReadFlag("Expired");
        }

        /// <summary>Registered, under the name the scan engines and settings use.</summary>
        public bool nq2m()
        {
            return VqVN();
        }

        /// <summary>The stored key, under the name the scan engines use.</summary>
        public string Key
        {
            get { return iqVd(); }
        }

        /// <summary>
        /// An unregistered copy is held to the free clean: true once the free clean is done (as
        /// kept in the machine's store), and cleaning then asks for registration.
        /// </summary>
        public bool hqCq()
        {
            return wkC.gk2.dXO() == "1";
        }

        /// <summary>The number of fixes the setup allows an unregistered copy ("MaxFixLimit"); 0 when none is stored.</summary>
        public int PqC8()
        {
            int limit;
            return int.TryParse(Convert.ToString(wkC.gk2.ukf("MaxFixLimit")), out limit) ? limit : 0;
        }

        /// <summary>The days left of the licence, as registration stored them; 0 when none are stored.</summary>
        public int dqVV()
        {
            int days;
            return int.TryParse(Convert.ToString(wkC.gk2.LkM("Days", 0)), out days) ? days : 0;
        }

        /// <summary>
        /// Checks a key with the licence server. The server is not part of the program; this
        /// stand-in refuses every key: it answers (Answered) that the key is false
        /// (KEY_FALSE_ACTIVATION), with nothing allowed. Failed would make the register page keep
        /// the key as if the machine were offline, and the launch check go on trusting it.
        /// </summary>
        public int mqVK(string key, IntPtr windowHandle, int productCode, pee.pex.eVerificationTime verificationTime, out pee.pex.eKeyActionToTake action, out int allowed, out int result)
        {
            action = pee.pex.eKeyActionToTake.KEY_FALSE_ACTIVATION;
            allowed = 0;
            result = 0;
            bDP.yDo.YDJ("wqdo|mqVK()|licence server not reachable: key refused");
            return Answered;
        }

        /// <summary>True when the check's action says the stored key must be taken back.</summary>
        public bool bqVL(pee.pex.eKeyActionToTake action)
        {
            return action == pee.pex.eKeyActionToTake.KEY_BAD_EXPIRE_IT;
        }

        /// <summary>
        /// Checks a subscription key with the licensing library before the register page sends it
        /// to the licence server. The library is not part of the program; this stand-in finds no
        /// key valid.
        /// </summary>
        public bool CheckIfSubsValid(string productName, string key, bool online)
        {
            bDP.yDo.YDJ("wqdo|CheckIfSubsValid()|licensing library not present: key not valid");
            return false;
        }

        /// <summary>
        /// True when the stored key has the format of a subscription key as the register page asks
        /// for it (XXXXX-XXXXX-XXXXX-XXXXX: four groups of five capital letters or digits).
        /// </summary>
        public bool isNewSubsKeyValidFormat()
        {
            return Regex.IsMatch(iqVd(), "^[A-Z0-9]{5}(-[A-Z0-9]{5}){3}$");
        }

        /// <summary>The text to show for the licence server's answer; empty when it has none.</summary>
        public string GetActivationMessageFromResultCode(pee.ACTIVATION_MESSAGES message)
        {
            switch (message)
            {
                case pee.ACTIVATION_MESSAGES.STATUS_MSG_KEY_EXPIRED:
                    return vqdk.IqdW.LoadString("IDS_MSG_KEY_EXPIRED");
                case pee.ACTIVATION_MESSAGES.STATUS_MSG_KEY_FALSE:
                    return vqdk.IqdW.LoadString("IDS_MSG_KEY_FALSE");
                default:
                    return string.Empty;
            }
        }

        /// <summary>Takes the stored key back: the licence is no longer registered and counts as expired.</summary>
        public void kqVD()
        {
            wkC.gk2.Fkv("Key", string.Empty, RegistryValueKind.String);
            wkC.gk2.Fkv("Registered", 0, RegistryValueKind.DWord);
            wkC.gk2.Fkv("Expired", 1, RegistryValueKind.DWord);
        }

        /// <summary>
        /// What the main window runs when it loads, after starting the licence check: the
        /// machine's identifier, computed once and kept as macid (K6qD.m6qU), which the server
        /// parameters send (the other versions' windows call ePh9.uPhg.PPhn at the same place).
        /// </summary>
        public sealed class NqkI
        {
            public static readonly NqkI iqkm = new NqkI();

            public void lqkY()
            {
                MachineIdentity.MachineId.GetMachineId();
            }
        }

        private static bool ReadFlag(string name)
        {
            int value;
            return int.TryParse(Convert.ToString(wkC.gk2.LkM(name, 0)), out value) && value == 1;
        }
    }
}
