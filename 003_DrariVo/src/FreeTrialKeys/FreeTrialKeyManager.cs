/*
 * Requests, verifies and reports use of a free-trial key through a remote key service, and checks
 * a key's format locally. GetActionURL is the only network path: each public method picks an
 * action, and GetActionURL builds the query URL, fetches it through Web.GetSource and maps the
 * reply to a FreeTrialKeyStatus, turning any failure into ERROR. The callers turn that status into
 * a bool, a localized message and writes on the shared APcA object. The APcA fields
 * IsServerInformedForFreeCleaning, FreeAppTrialKey and IsFreeCleanDone carry state from one call
 * to the next, and ValidateFreeKey reads them before it calls VerifyKey.
 */
using System;
using APC.FreeTrail;
using WebAccess;

namespace FreeTrialKeys
{
    public class FreeTrialKeyManager
    {
        /// <summary>
        /// Never throws: every failure, including an empty or non-numeric reply, ends in ERROR. key
        /// and cleanCount have defaults so that RequestKey can leave them out.
        /// </summary>
        public static FreeTrialKeyStatus GetActionURL(FreeKeyAction freeKeyAction, string emailID, string key = "", int cleanCount = 0)
        {
            Web web = null;
            try
            {
                string format = "";
                string parm = "";
                // Each later action adds one more query field: VerifyKey adds key, and
                // UpdateCleanStatus adds key and cleancount. An action not listed here leaves
                // format empty, so no numeric reply comes back and ERROR is returned.
                switch (freeKeyAction)
                {
                    case FreeKeyAction.RequestKey:
                        format = "http://keys.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}";
                        parm = "requestkey";
                        break;
                    case FreeKeyAction.VerifyKey:
                        format = "http://keys.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}";
                        parm = "verifykey";
                        break;
                    case FreeKeyAction.UpdateCleanStatus:
                        format = "http://keys.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}&cleancount={9}";
                        parm = "updatecleanstatus";
                        break;
                }

                // All ten arguments are always passed, and string.Format ignores those past the
                // highest placeholder, so the RequestKey URL carries neither key nor cleanCount.
                // Enum values are inserted as their integer form.
                string actionUrl = string.Format(format, parm, 13093, emailID, AVo.gVH.TVz(), AVo.gVH.fvJ.mfQ(), (int)IPAP.LPAW.iPAd().sPA0(), O0X.M0N.rFC(), (int)O0X.M0N.wF3, key, cleanCount);

                web = new Web();
                // GetSource returns an empty string on any network failure, and the parse below
                // turns that into ERROR.
                var result = web.GetSource(actionUrl);
                int keyStatus = 0;
                // The reply must parse as an integer (surrounding whitespace is allowed) and be a
                // defined FreeTrialKeyStatus value. A reply such as "OK", or an undefined number,
                // falls through to ERROR.
                if (int.TryParse(result, out keyStatus) &&
                    Enum.IsDefined(typeof(FreeTrialKeyStatus), keyStatus))
                {
                    return (FreeTrialKeyStatus)keyStatus;
                }
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("GetActionURL|error" + ex.ToString());
            }
            finally
            {
                web = null;
            }
            return FreeTrialKeyStatus.ERROR;
        }

        /// <summary>
        /// Returns true only on SUCCESS. message is set only for ERROR, EMAIL_ALREADY_SEND and
        /// KEY_ALREADY_USED; it is left untouched on success and on any status not handled here.
        /// </summary>
        public static bool RequestKey(string emailID, ref string message, ref bool isFreeCleanDone)
        {
            bool isSuccess = false;
            try
            {
                // Reset first, so that a true value from an earlier call can't survive a different
                // outcome.
                isFreeCleanDone = false;
                FreeTrialKeyStatus freeTrialStatus = GetActionURL(FreeKeyAction.RequestKey, emailID);
                switch (freeTrialStatus)
                {
                    case FreeTrialKeyStatus.ERROR:
                        message = hPGs.BPGj.LoadString("IDS_ERROR_CONNECT");
                        isSuccess = false;
                        break;
                    case FreeTrialKeyStatus.SUCCESS:
                        // The address is passed to APcA.tzN both on SUCCESS and on
                        // EMAIL_ALREADY_SEND.
                        gPkG.GPkA.APcA.tzN(emailID);
                        isSuccess = true;
                        break;
                    case FreeTrialKeyStatus.EMAIL_ALREADY_SEND:
                        gPkG.GPkA.APcA.tzN(emailID);
                        message = hPGs.BPGj.LoadString("IDS_EMAIL_ALREADY_SENT");
                        isSuccess = false;
                        break;
                    // The flag tells the caller why the call failed, while the method still
                    // returns false.
                    case FreeTrialKeyStatus.KEY_ALREADY_USED:
                        message = hPGs.BPGj.LoadString("IDS_FREE_CLNUP_DNE_PURCHASE");
                        isFreeCleanDone = true;
                        isSuccess = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("RequestKey()|error" + ex.ToString());
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns true only on SUCCESS. message is always set, first from a resource named after
        /// the status; for example, SUCCESS loads "IDS_FREETRIALKEYSTATUS_SUCCESS".
        /// </summary>
        public static bool VerifyKey(string emailID, string key, ref string message)
        {
            bool isSuccess = false;
            try
            {
                var freeTrialStatus = GetActionURL(FreeKeyAction.VerifyKey, emailID, key);
                message = hPGs.BPGj.LoadString("IDS_FREETRIALKEYSTATUS_" + freeTrialStatus.ToString());
                KPeD.zPeL.BPeA.nef("VerifyKey message: " + message);
                switch (freeTrialStatus)
                {
                    // On ERROR, a connection to a public site is opened and closed at once; both
                    // outcomes set message to IDS_ERROR_CONNECT.
                    case FreeTrialKeyStatus.ERROR:
                        try
                        {
                            using (System.Net.WebClient client = new System.Net.WebClient())
                            using (var stream = client.OpenRead("http://www.google.com"))
                            {
                            }
                            message = hPGs.BPGj.LoadString("IDS_ERROR_CONNECT");
                        }
                        catch
                        {
                            message = hPGs.BPGj.LoadString("IDS_ERROR_CONNECT");
                        }
                        break;
                    case FreeTrialKeyStatus.SUCCESS:
                        isSuccess = true;
                        break;
                    case FreeTrialKeyStatus.KEY_ALREADY_USED:
                        isSuccess = false;
                        message = hPGs.BPGj.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                        break;
                }
                return isSuccess;

            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("VerifyKey()|error" + ex.ToString());
            }

            return isSuccess;
        }

        /// <summary>
        /// status is sent as cleancount. Only a SUCCESS reply sets IsServerInformedForFreeCleaning
        /// to 1 and returns true; on any other reply the flag keeps its value.
        /// </summary>
        public static bool UpdateCleanStatus(string emailID, string key, int status)
        {
            bool isSuccess = false;
            try
            {
                var freeTrialStatus = GetActionURL(FreeKeyAction.UpdateCleanStatus, emailID, key, status);
                if (freeTrialStatus != FreeTrialKeyStatus.SUCCESS)
                    return isSuccess;

                gPkG.GPkA.APcA.IsServerInformedForFreeCleaning = 1;
                isSuccess = true;
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("UpdateCleanStatus()|error" + ex.ToString());
            }
            return isSuccess;
        }

        /// <summary>
        /// Sends nothing when the flag is 0 and both inputs match the stored email and key,
        /// ignoring case. In that case IsFreeCleanDone becomes 1 and false is returned with the
        /// key-used message.
        /// </summary>
        public static bool ValidateFreeKey(string buyEmailId, string key, out string message)
        {
            bool res = false;
            message = string.Empty;
            try
            {
                // Only the stored values are trimmed, so an input with a leading space won't match
                // here and goes to VerifyKey instead.
                if (gPkG.GPkA.APcA.IsServerInformedForFreeCleaning == 0 &&
                    string.Compare(gPkG.GPkA.APcA.RzX().Trim(), buyEmailId, true) == 0 &&
                    string.Compare(gPkG.GPkA.APcA.FreeAppTrialKey.Trim(), key, true) == 0)
                {
                    gPkG.GPkA.APcA.IsFreeCleanDone = 1;
                    message = hPGs.BPGj.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                }
                else
                {
                    // res mirrors VerifyKey. On failure, the stored state is untouched and message
                    // keeps VerifyKey's text.
                    var checkKey = VerifyKey(buyEmailId, key, ref message);
                    res = checkKey;
                    if (checkKey)
                    {
                        // Both branches store the email through izo, save the key, clear
                        // IsFreeCleanDone and set the flag to 1. Only the branch where the flag
                        // was 0 also replaces VerifyKey's message with the key-used text.
                        if (gPkG.GPkA.APcA.IsServerInformedForFreeCleaning == 0)
                        {
                            gPkG.GPkA.APcA.IsServerInformedForFreeCleaning = 1;
                            gPkG.GPkA.APcA.izo(buyEmailId);
                            gPkG.GPkA.APcA.FreeAppTrialKey = key;
                            gPkG.GPkA.APcA.IsFreeCleanDone = 0;
                            message = hPGs.BPGj.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                        }
                        else
                        {
                            gPkG.GPkA.APcA.izo(buyEmailId);
                            gPkG.GPkA.APcA.FreeAppTrialKey = key;
                            gPkG.GPkA.APcA.IsFreeCleanDone = 0;
                            gPkG.GPkA.APcA.IsServerInformedForFreeCleaning = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                KPeD.zPeL.BPeA.nef("ValidateFreeKey()|error" + ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// Checks format only: the text must be exactly three groups of five uppercase letters or
        /// digits joined by hyphens, such as "AB12C-DE34F-GH56J". Lowercase input fails, and null
        /// makes Match throw, which is caught and returns false.
        /// </summary>
        public static bool IsValidateKey(string txtKeyBox)
        {
            bool success = false;

            System.Text.RegularExpressions.Regex regex = null;
            System.Text.RegularExpressions.Match match = null;

            try
            {
                regex = new System.Text.RegularExpressions.Regex(@"^[A-Z0-9]{5}-[A-Z0-9]{5}-[A-Z0-9]{5}$");
                match = regex.Match(txtKeyBox);
                if (match.Success)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                regex = null;
                match = null;
            }

            return success;
        }
    }
}
