using System;

namespace utn
{
    /// <summary>
    /// The client of the free-trial key server: it asks the server for a key (lPs), checks one
    /// (rP3, bPU) and tells it that a key's free clean was used (Uti). The server is outside the
    /// program and is not reached here: every request takes the client's own failure path
    /// (FreeTrialKeyStatus.ERROR), which refuses.
    /// </summary>
    public class pt3
    {
        public static APC.FreeTrail.FreeTrialKeyStatus lPs(APC.FreeTrail.FreeKeyAction action, string email, string key = "", int cleanCount = 0)
        {
            aPv.vPX client = null;
            APC.FreeTrail.FreeTrialKeyStatus result;
            try
            {
                string format = "";
                string actionName = "";
                APC.FreeTrail.FreeKeyAction freeKeyAction = action;
                switch (freeKeyAction)
                {
                case APC.FreeTrail.FreeKeyAction.RequestKey:
                    format = "http://keys.license.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}";
                    actionName = "requestkey";
                    break;
                case APC.FreeTrail.FreeKeyAction.VerifyKey:
                    format = "http://keys.license.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}";
                    actionName = "verifykey";
                    break;
                case APC.FreeTrail.FreeKeyAction.UpdateCleanStatus:
                    format = "http://keys.license.example/freekey/?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}&cleancount={9}";
                    actionName = "updatecleanstatus";
                    break;
                }
                string text = string.Format(format, new object[]
                {
                    actionName,
                    13093,
                    email,
                    wkC.gk2.Sk5(),
                    gqNH.AqN5.rqZp().bqZC(),
                    gqNH.AqN5.rqZp().eqZo(),
                    K6qD.m6qU.y6Sw(),
                    (int)bDP.yDo.qDa(),
                    key,
                    cleanCount
                });
                client = new aPv.vPX();
                string text2 = client.TPE(text);
                int num = 0;
                bool flag = int.TryParse(text2, out num) && Enum.IsDefined(typeof(APC.FreeTrail.FreeTrialKeyStatus), num);
                if (flag)
                {
                    result = (APC.FreeTrail.FreeTrialKeyStatus)num;
                }
                else
                {
                    result = APC.FreeTrail.FreeTrialKeyStatus.ERROR;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetActionURL|error" + ex.ToString());
                result = APC.FreeTrail.FreeTrialKeyStatus.ERROR;
            }
            finally
            {
                client = null;
            }
            return result;
        }

        public static bool sPQ(string email, ref string message, ref bool purchaseRequired)
        {
            bool result = false;
            try
            {
                purchaseRequired = false;
                APC.FreeTrail.FreeTrialKeyStatus freeTrialKeyStatus = pt3.lPs(APC.FreeTrail.FreeKeyAction.RequestKey, email, "", 0);
                APC.FreeTrail.FreeTrialKeyStatus freeTrialKeyStatus2 = freeTrialKeyStatus;
                if (freeTrialKeyStatus2 != APC.FreeTrail.FreeTrialKeyStatus.ERROR)
                {
                    if (freeTrialKeyStatus2 != APC.FreeTrail.FreeTrialKeyStatus.EMAIL_ALREADY_SEND)
                    {
                        if (freeTrialKeyStatus2 != APC.FreeTrail.FreeTrialKeyStatus.KEY_ALREADY_USED)
                        {
                            if (freeTrialKeyStatus2 == APC.FreeTrail.FreeTrialKeyStatus.SUCCESS)
                            {
                                cqVA.pqVB.FqWc.SetFreeEmailIntoRegistry(email);
                                result = true;
                            }
                        }
                        else
                        {
                            message = vqdk.IqdW.LoadString("IDS_FREE_CLNUP_DNE_PURCHASE");
                            purchaseRequired = true;
                            result = false;
                        }
                    }
                    else
                    {
                        cqVA.pqVB.FqWc.SetFreeEmailIntoRegistry(email);
                        message = vqdk.IqdW.LoadString("IDS_EMAIL_ALREADY_SENT");
                        result = false;
                    }
                }
                else
                {
                    message = vqdk.IqdW.LoadString("IDS_ERROR_CONNECT");
                    result = false;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RequestKey()|error" + ex.ToString());
            }
            return result;
        }

        public static bool rP3(string email, string key, ref string message)
        {
            bool result = false;
            try
            {
                APC.FreeTrail.FreeTrialKeyStatus freeTrialKeyStatus = pt3.lPs(APC.FreeTrail.FreeKeyAction.VerifyKey, email, key, 0);
                message = vqdk.IqdW.LoadString("IDS_FREETRIALKEYSTATUS_" + freeTrialKeyStatus.ToString());
                bDP.yDo.YDJ("VerifyKey message: " + message);
                APC.FreeTrail.FreeTrialKeyStatus freeTrialKeyStatus2 = freeTrialKeyStatus;
                if (freeTrialKeyStatus2 != APC.FreeTrail.FreeTrialKeyStatus.ERROR)
                {
                    bool flag = freeTrialKeyStatus2 == APC.FreeTrail.FreeTrialKeyStatus.KEY_ALREADY_USED;
                    if (flag)
                    {
                        result = false;
                        message = vqdk.IqdW.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                    }
                    else
                    {
                        bool flag2 = freeTrialKeyStatus2 == APC.FreeTrail.FreeTrialKeyStatus.SUCCESS;
                        if (flag2)
                        {
                            result = true;
                        }
                    }
                }
                else
                {
                    try
                    {
                        using (System.Net.WebClient webClient = new System.Net.WebClient())
                        {
                            using (webClient.OpenRead("http://www.google.com"))
                            {
                            }
                        }
                        message = vqdk.IqdW.LoadString("IDS_ERROR_CONNECT");
                    }
                    catch
                    {
                        message = vqdk.IqdW.LoadString("IDS_ERROR_CONNECT");
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("VerifyKey()|error" + ex.ToString());
            }
            return result;
        }

        public static bool Uti(string email, string key, int cleanCount)
        {
            bool result = false;
            try
            {
                APC.FreeTrail.FreeTrialKeyStatus freeTrialKeyStatus = pt3.lPs(APC.FreeTrail.FreeKeyAction.UpdateCleanStatus, email, key, cleanCount);
                if (freeTrialKeyStatus == APC.FreeTrail.FreeTrialKeyStatus.SUCCESS)
                {
                    cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning = 1;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UpdateCleanStatus()|error" + ex.ToString());
            }
            return result;
        }

        public static bool bPU(string email, string key, out string message)
        {
            bool result = false;
            message = string.Empty;
            try
            {
                bool flag = cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning == 0 && string.Compare(cqVA.pqVB.FqWc.t6qB().Trim(), email, true) == 0 && string.Compare(cqVA.pqVB.FqWc.FreeAppTrialKey.Trim(), key, true) == 0;
                if (flag)
                {
                    cqVA.pqVB.FqWc.IsFreeCleanDone = 1;
                    message = vqdk.IqdW.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                }
                else
                {
                    result = pt3.rP3(email, key, ref message);
                    bool flag2 = result;
                    if (flag2)
                    {
                        bool flag3 = cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning == 0;
                        if (flag3)
                        {
                            cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning = 1;
                            cqVA.pqVB.FqWc.SetEmailIntoRegistry(email);
                            cqVA.pqVB.FqWc.FreeAppTrialKey = key;
                            cqVA.pqVB.FqWc.IsFreeCleanDone = 0;
                            message = vqdk.IqdW.LoadString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                        }
                        else
                        {
                            cqVA.pqVB.FqWc.SetEmailIntoRegistry(email);
                            cqVA.pqVB.FqWc.FreeAppTrialKey = key;
                            cqVA.pqVB.FqWc.IsFreeCleanDone = 0;
                            cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("ValidateFreeKey()|error" + ex.ToString());
            }
            return result;
        }

        public static bool XPN(string key)
        {
            bool result = false;
            System.Text.RegularExpressions.Regex regex = null;
            System.Text.RegularExpressions.Match match = null;
            try
            {
                regex = new System.Text.RegularExpressions.Regex("^[A-Z0-9]{5}-[A-Z0-9]{5}-[A-Z0-9]{5}$");
                match = regex.Match(key);
                bool success = match.Success;
                if (success)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                regex = null;
                match = null;
            }
            return result;
        }
    }
}
