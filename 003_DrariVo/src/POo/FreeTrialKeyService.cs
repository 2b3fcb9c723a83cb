/*
 * Handles free trial keys against a remote server: ValidateKeyResponse builds a URL for one of
 * three actions, sends it through ServerRequestClient and maps the numeric reply to a
 * FreeTrialKeyStatus. The public methods call it, pick message strings through
 * HQb2.uQbp.LoadString and update shared state on hQMj.gQMs.uQgs, such as the email, the trial key
 * and the free-clean flags. ActivateFreeClean checks that state first and only contacts the server
 * when it does not match. Failures are logged through hQcn.QQc2.IQce.ucg and turned into ERROR or
 * false instead of being thrown.
 */
using APC.FreeTrail;
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using WOm;

namespace POo
{
    public class FreeTrialKeyService
    {
        /// <summary>
        /// Returns the server's status for one action. Any exception, a reply that is not an
        /// integer, or an integer with no matching FreeTrialKeyStatus member all give ERROR.
        /// </summary>
        public static FreeTrialKeyStatus ValidateKeyResponse(FreeKeyAction action, string email, string trialKey = "", int cleanStatus = 0)
        {
            try
            {
                string urlFormat = "";
                string actionName = "";

                // For an action not listed here, both strings stay empty and the URL is empty. The
                // request then fails, and the result is ERROR.
                switch (action)
                {
                    case FreeKeyAction.RequestKey:
                        {
                            urlFormat = (string)hECL.BECh.EECs(66614342 ^ 66592630);
                            actionName = (string)hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810776336); 
                            break;
                        }
                    case FreeKeyAction.VerifyKey:
                        {
                            urlFormat = (string)hECL.BECh.EECs(-1478573388 ^ -1478578434);
                            actionName = (string)hECL.BECh.EECs(-764505011 << 4 ^ 652814732); 
                            break;
                        }
                    case FreeKeyAction.UpdateCleanStatus:
                        {
                            urlFormat = (string)hECL.BECh.EECs(722169064 ^ 722141594);
                            actionName = (string)hECL.BECh.EECs(-1069958030 ^ -1069952304); 
                            break;
                        }
                }
                // The ten arguments fill placeholders {0} to {9} in the order listed, and the
                // chosen format decides which ones appear. A null trialKey is sent as an empty
                // string.
                string url = string.Format(
                    urlFormat,
                    actionName,
                    13093,
                    email,
                    IOR.FOu.TFV(),
                    IOR.FOu.aZp.iSj(),
                    (int)cQUb.MQUf.yQf7().MQfG(),
                    pXU.mXv.kN5(),
                    (int)pXU.mXv.gN4,
                    (trialKey ?? string.Empty),
                    cleanStatus);

                ServerRequestClient client = new ServerRequestClient();
                int status = 0;
                // SendRequest returns an empty string on any failure. That string fails TryParse,
                // so the method ends with ERROR.
                string response = client.SendRequest(url);
                // Enum.IsDefined stops an arbitrary integer from being cast to a status that has
                // no named member.
                if (int.TryParse(response, out status) && Enum.IsDefined(typeof(FreeTrialKeyStatus), status))
                {
                    return (FreeTrialKeyStatus)status;
                }
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(639307425 ^ 639328361) + ex.ToString());
            }
            return FreeTrialKeyStatus.ERROR;
        }         
        /// <summary>
        /// Asks the server to send a key to the email and returns true only on SUCCESS.
        /// keyAlreadyUsed is reset to false first and set only for KEY_ALREADY_USED. message is
        /// left unchanged for SUCCESS and for any status not listed.
        /// </summary>
        public static bool SendFreeAppTrialKeyResponse(string email, ref string message, ref bool keyAlreadyUsed)
        {
            bool result = false;

            try
            {
                keyAlreadyUsed = false;
                FreeTrialKeyStatus status = ValidateKeyResponse(FreeKeyAction.RequestKey, email, "");
                switch (status)
                {
                    case FreeTrialKeyStatus.ERROR:
                        {
                            message = HQb2.uQbp.LoadString(hECL.BECh.EECs(881368910 << 2 ^ -769519006)); 
                            result = false;
                            break;
                        }
                    case FreeTrialKeyStatus.EMAIL_ALREADY_SEND:
                        {
                            // Both this case and SUCCESS pass the email to uzr, but only SUCCESS
                            // returns true.
                            hQMj.gQMs.uQgs.uzr(email);
                            message = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903062620)); 
                            result = false;
                            break;
                        }
                    case FreeTrialKeyStatus.KEY_ALREADY_USED:
                        {
                            message = HQb2.uQbp.LoadString(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73610475)); 
                            keyAlreadyUsed = true;
                            result = false;
                            break;
                        }
                    case FreeTrialKeyStatus.SUCCESS:
                        {
                            hQMj.gQMs.uQgs.uzr(email);
                            result = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(-1075924626 ^ -1075912978) + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Checks a key with the server and returns true only on SUCCESS. message is first loaded
        /// with a lookup key that ends in the status name and is then logged; ERROR and
        /// KEY_ALREADY_USED replace it afterwards.
        /// </summary>
        public static bool VerifyKey(string email, string trialKey, ref string message)
        {
            bool isValid = false;

            try
            {
                FreeTrialKeyStatus status = ValidateKeyResponse(FreeKeyAction.VerifyKey, email, trialKey);
                message = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885337575) + status.ToString()); 
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897909308) + message); 
                switch (status)
                {
                    case FreeTrialKeyStatus.ERROR:
                        {
                            try
                            {
                                // On ERROR, a test download from a fixed address picks the
                                // message: one text if the stream opens, another if opening it
                                // throws. The empty using statement only opens and closes the
                                // stream.
                                using (WebClient webClient = new WebClient())
                                {
                                    using (Stream stream = webClient.OpenRead(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281380797))) ;
                                }
                                message = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1240878308 ^ -1240867770));
                            }
                            catch
                            {
                                message = HQb2.uQbp.LoadString(hECL.BECh.EECs(-178894402 >> 5 ^ -5579497));
                            }
                            break;
                        }
                    case FreeTrialKeyStatus.KEY_ALREADY_USED:
                        {
                            isValid = false;
                            message = HQb2.uQbp.LoadString(hECL.BECh.EECs(978155497 << 5 ^ 1236176164)); 
                            break;

                        }
                    case FreeTrialKeyStatus.SUCCESS:
                        {
                            isValid = true; break;
                        }
                }
                return isValid;
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(1801132821 ^ 1801153425) + ex.ToString()); 
            }
            return isValid;
        }       
        /// <summary>
        /// Reports cleanStatus for the key to the server. Only on SUCCESS does it set
        /// IsServerInformedForFreeCleaning to 1 and return true; any other status leaves the flag
        /// unchanged.
        /// </summary>
        public static bool UpdateCleanStatus(string email, string trialKey, int cleanStatus)
        {
            bool result = false;

            try
            {
                FreeTrialKeyStatus status = ValidateKeyResponse(FreeKeyAction.UpdateCleanStatus, email, trialKey, cleanStatus);
                if (status == FreeTrialKeyStatus.SUCCESS)
                {
                    hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning = 1;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(2110526742 ^ 2110547388) + ex.ToString()); 
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the server verifies the key. The local-match branch sets
        /// IsFreeCleanDone and a message but still returns false.
        /// </summary>
        public static bool ActivateFreeClean(string email, string trialKey, out string message)
        {
            bool result = false;

            message = string.Empty;
            try
            {
                // The local branch runs when the informed flag is 0 and PzK() and FreeAppTrialKey
                // equal the given email and key, ignoring case. Only the stored side is trimmed,
                // so a stored " Ab " matches "ab" but not " ab".
                if ((hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning == 0) &&
                    (String.Compare(hQMj.gQMs.uQgs.PzK().Trim(), email, true) == 0) &&
                    (String.Compare(hQMj.gQMs.uQgs.FreeAppTrialKey.Trim(), trialKey, true) == 0))
                {
                    hQMj.gQMs.uQgs.IsFreeCleanDone = 1;
                    message = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1852618802 << 4 ^ 422841572));
                }
                else
                {

                    // Otherwise the server decides, and VerifyKey fills message.
                    result = VerifyKey(email, trialKey, ref message);
                    if (result)
                    {
                        // Both branches store the email through Wza, save the key, reset
                        // IsFreeCleanDone to 0 and leave the informed flag at 1. Only when the
                        // flag was 0 is VerifyKey's message replaced.
                        if (hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning == 0)
                        {
                            hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning = 1;
                            hQMj.gQMs.uQgs.Wza(email);
                            hQMj.gQMs.uQgs.FreeAppTrialKey = trialKey;
                            hQMj.gQMs.uQgs.IsFreeCleanDone = 0;
                            message = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1373106295 ^ -1373077619)); 

                        }
                        else
                        {
                            hQMj.gQMs.uQgs.Wza(email);
                            hQMj.gQMs.uQgs.FreeAppTrialKey = trialKey;
                            hQMj.gQMs.uQgs.IsFreeCleanDone = 0;
                            hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                hQcn.QQc2.IQce.ucg(hECL.BECh.EECs(880383394 ^ 880403778) + ex.ToString()); 
            }
            return result;
        }
        /// <summary>
        /// Returns true when the fixed regular expression finds a match in the input. A null input
        /// makes Match throw, and that is caught and gives false, as is a pattern that fails to
        /// build.
        /// </summary>
        public static bool MatchesPattern(string input)
        {
            bool isMatch = false;
            Regex regex = null;
            var match = default(Match);
            try
            {
                regex = new Regex((string)hECL.BECh.EECs(196081577 ^ 196052667));
                match = regex.Match(input);
                if (match.Success)
                {
                    isMatch = true;
                }
                else
                {
                    isMatch = false;
                }
            }
            catch (Exception)
            {
                isMatch = false;
            }
            finally
            {
                regex = null;
                match = null;
            }
            return isMatch;
        }
    }
}
