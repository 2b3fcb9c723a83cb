using System;
using System.Threading;
using System.Windows;
using CP01;
using hPGs;
using ieA;
using KP2B;
using kPpe;
using nP0X;
using sPpf;

namespace UP29
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>


    public partial class vP2g : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Applies per-language layout to the identity-protection panel NPOH so translated Rescan,
        /// Stop and Clean captions fit their buttons. A null language object or "en" keeps the XAML
        /// layout, and so does any code without a case here. NPOH must already exist: TPqw creates
        /// it before calling this. Any exception is logged and the layout stays as it was.
        /// </summary>
        public void MPqe()
        {
            try
            {
                // The code is lowered before comparison, so "FR" and "fr" match the same case.
                // Every case label must be written in lower case.
                if ((IPAP.LPAW.iPAd() != null) && (IPAP.LPAW.iPAd().VPAI().ToLower() != "en"))
                {
                    string s;
                    // Values are only ever applied, never reset. A control keeps whatever the last
                    // matching case set until another case overwrites it.
                    switch (s = IPAP.LPAW.iPAd().VPAI().ToLower())
                    {
                        case "fr":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 15;
                            NPOH.RescanIcon.Margin = new Thickness(10, 0, 0, 0);

                            NPOH.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 16;
                            NPOH.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            // Wrapping only takes effect together with the fixed Width set next.
                            // Without that width the text has no limit to wrap against.
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 130;

                            break;
                        case "it":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 15;

                            NPOH.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 16;
                            NPOH.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 130;
                            break;
                        case "es":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 15;

                            NPOH.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 15;
                            NPOH.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            NPOH.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 20;
                            NPOH.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // This is the widest Rescan setting here: a larger 18pt font with wrapping
                        // at 120, the same as the Stop text.
                        case "ptbr":
                            NPOH.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 18;
                            NPOH.AIPRescanNowText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPRescanNowText.Width = 120;

                            NPOH.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 18;
                            NPOH.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 120;

                            NPOH.AIPCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 20;
                            NPOH.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        case "ru":
                            NPOH.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 16;
                            NPOH.AIPRescanNowText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPRescanNowText.Width = 165;

                            NPOH.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 16;
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 165;

                            break;
                        case "da":
                            NPOH.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 18;
                            NPOH.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            // Danish shrinks only the Stop caption to 13pt while Rescan grows to
                            // 18pt. This is the only case where the two captions differ this much.
                            NPOH.AIPStopScanText.FontSize = 13;
                            NPOH.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        case "sv":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 14;

                            NPOH.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 14;
                            NPOH.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 145;
                            break;
                        case "fi":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 15;

                            NPOH.AIPStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 15;
                            NPOH.StopIcon.Margin = new Thickness(5, 0, 0, 0);

                            NPOH.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 20;
                            NPOH.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        case "nl":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 15;
                            NPOH.RescanIcon.Margin = new Thickness(8, 0, 0, 0);

                            NPOH.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 18;
                            NPOH.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            NPOH.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 18;
                            NPOH.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        case "no":
                            NPOH.AIPRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 18;

                            NPOH.AIPStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 17;
                            break;
                        case "de":
                            NPOH.AIPRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 18;
                            NPOH.RescanIcon.Margin = new Thickness(10, 0, 0, 0);

                            NPOH.AIPStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 16;
                            NPOH.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                            NPOH.AIPStopScanText.Width = 130;

                            NPOH.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 18;
                            NPOH.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        // Japanese shrinks the Clean caption to 13pt and pulls its icon in to 5,
                        // the reverse of the other cases, which enlarge it.
                        case "ja":
                            NPOH.AIPRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            NPOH.AIPRescanNowText.FontSize = 16;
                            NPOH.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            NPOH.AIPStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            NPOH.AIPStopScanText.FontSize = 16;
                            NPOH.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            NPOH.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            NPOH.AIPCleanNowText.FontSize = 13;
                            NPOH.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                            break;
                    }

                }
            }
            catch (Exception exc)
            {
                IP12.gek("AIP_Multilingual() ", exc.Message);
            }
        }
        /// <summary>
        /// Mirrors MPqe for the malware panel hPOd, with its own per-language values: French and
        /// Dutch Rescan icon margins, and German Clean size 17. hPOd is not created here. If it is
        /// null, the first assignment throws and the exception is logged.
        /// </summary>
        public void SPqC()
        {
            try
            {
                if ((IPAP.LPAW.iPAd() != null) && (IPAP.LPAW.iPAd().VPAI().ToLower() != "en"))
                {
                    string fef;
                    switch (fef = IPAP.LPAW.iPAd().VPAI().ToLower())
                    {
                        case "fr":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 15;
                            hPOd.RescanIcon.Margin = new Thickness(8, 0, 0, 0);

                            hPOd.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 16;
                            hPOd.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 130;
                            break;
                        case "it":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 15;

                            hPOd.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 16;
                            hPOd.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 130;
                            break;
                        case "es":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 15;

                            hPOd.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 15;
                            hPOd.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            hPOd.MalCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 20;
                            hPOd.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        case "ptbr":
                            hPOd.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 18;
                            hPOd.MalRescanNowText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalRescanNowText.Width = 120;

                            hPOd.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 18;
                            hPOd.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 120;

                            hPOd.MalCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 20;
                            hPOd.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;

                        case "ru":
                            hPOd.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 16;
                            hPOd.MalRescanNowText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalRescanNowText.Width = 165; 


                            hPOd.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 16;
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 165; 

                            // Russian is the only language that also shrinks the scan-area label,
                            // to 11pt, and only on this panel.
                            hPOd.txtScanArea.FontSize = 11;

                            break;
                        case "da":
                            hPOd.MalRescanNowText.FontSize = 18;
                            hPOd.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            hPOd.MalStopScanText.FontSize = 13;
                            hPOd.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        case "sv":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 14;

                            hPOd.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 14;
                            hPOd.StopIcon.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 145;
                            break;
                        case "fi":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 15;

                            hPOd.MalStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 15;
                            hPOd.StopIcon.Margin = new Thickness(5, 0, 0, 0);

                            hPOd.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 20;
                            hPOd.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        case "nl":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 15;
                            hPOd.RescanIcon.Margin = new Thickness(5, 0, 0, 0);

                            hPOd.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 18;
                            hPOd.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            hPOd.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 18;
                            hPOd.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                            break;
                        case "no":
                            hPOd.MalRescanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 18;

                            hPOd.MalStopScanText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.StopIcon.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 17;
                            break;
                        case "de":
                            hPOd.MalRescanNowText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 18;
                            hPOd.RescanIcon.Margin = new Thickness(10, 0, 0, 0);

                            hPOd.MalStopScanText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 16;
                            hPOd.StopIcon.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalStopScanText.TextWrapping = TextWrapping.Wrap;
                            hPOd.MalStopScanText.Width = 130;

                            hPOd.MalCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 17;
                            hPOd.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                            break;
                        case "ja":
                            hPOd.MalRescanNowText.Margin = new Thickness(15, 0, 0, 0);
                            hPOd.MalRescanNowText.FontSize = 16;
                            hPOd.RescanIcon.Margin = new Thickness(15, 0, 0, 0);

                            hPOd.MalStopScanText.Margin = new Thickness(10, 0, 0, 0);
                            hPOd.MalStopScanText.FontSize = 16;
                            hPOd.StopIcon.Margin = new Thickness(10, 0, 0, 0);

                            hPOd.MalCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                            hPOd.MalCleanNowText.FontSize = 13;
                            hPOd.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                IP12.gek("AIP_Multilingual() ", exc.Message);
            }
        }
        /// <summary>
        /// Sets the one-click-care tab badge text (TbOneClickCare.Tag). When UPcv is 0 the issue
        /// count HPcB is rebuilt from the per-category counts. Otherwise the tag comes from
        /// OqG.PqA.rm8 and HPcB is left untouched.
        /// </summary>
        private void YPq2()
        {
            try
            {
                if (gPkG.GPkA.UPcv == 0)
                {
                    // Which categories count depends on these two checks and the setup type.
                    // FullTrial and the else branch sum all six terms. NL_ONE_TIME_EMAIL_REGISTER
                    // leaves out RPQ2. Every other setup type leaves out both oPcc and RPQ2.
                    if (!gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
                    {
                        // HPcB is shared state: each call overwrites it, so other readers see the
                        // latest total.
                        H1A.M1t.eSetupType eSetupType = gPkG.GPkA.uPf9();

                        if (eSetupType == H1A.M1t.eSetupType.FullTrial)
                            gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2;
                        else if (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;
                        else
                            gPkG.GPkA.HPcB = gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;

                    }
                    else
                    {
                        gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2;
                    }


                    // Example: 2+3+0+1+4+0 = 10 uses the plural resource and shows "10". A total
                    // of 1 uses the singular resource. A total of 0 or below clears the tag so no
                    // count is shown.
                    if (gPkG.GPkA.HPcB > 0)
                    {
                        if (gPkG.GPkA.HPcB > 1)
                        {
                            // The loaded resource supplies the {0} slot for the count. If
                            // LoadString returns null, string.Format throws, the exception is
                            // logged and the tag keeps its previous value.
                            TbOneClickCare.Tag = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(gPkG.GPkA.HPcB));
                        }
                        else
                        {
                            TbOneClickCare.Tag = string.Format(BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(gPkG.GPkA.HPcB));
                        }
                    }
                    else
                    {
                        TbOneClickCare.Tag = null;
                    }
                }
                else
                {
                    TbOneClickCare.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.UPcv));
                }
            }
            catch (Exception exc)
            {
                IP12.gek("SetOCCTag() ", exc.Message);
            }
        }
        /// <summary>
        /// Opens the help target built by nPVP through the shell. If the target cannot be started,
        /// the exception is logged and nothing else happens.
        /// </summary>
        private void fPqB(object a, RoutedEventArgs c)
        {
            try
            {
                System.Diagnostics.Process.Start(nPVP(BP22.TP20, null, false, false));
            }
            catch (Exception exc)
            {
                IP12.gek("NeedAnyHelp_Click()", exc.Message);
            }
        }
        /// <summary>
        /// Returns the machine name from the environment. The result is null if COMPUTERNAME is not
        /// defined, and string.Empty only if reading it throws, so callers must handle both.
        /// </summary>
        public static string WPqV()
        {
            string text = string.Empty;
            try
            {
                text = Environment.GetEnvironmentVariable("COMPUTERNAME");
            }
            catch (Exception)
            {
            }
            return text;
        }
        /// <summary>
        /// The fix-now link goes through the same pPvu path as selecting the one-click-care tab.
        /// </summary>
        private void zPqR(object a, RoutedEventArgs c)
        {
            try
            {
                pPvu("TbOneClickCare", true, true);
            }
            catch (Exception exc)
            {
                IP12.gek("UcHomeFixNowLink_Click() ", exc.Message);
            }
        }
        /// <summary>
        /// Builds the identity-protection panel on first use and reuses it afterwards. It returns
        /// NPOH even after a logged exception, which may be null if construction failed.
        /// </summary>
        public QPpk TPqw()
        {
            try
            {
                if (NPOH == null)
                {
                    NPOH = new QPpk(this);
                }
                NPOH.iPpc();
                // Removing each handler before adding it keeps exactly one subscription per button
                // when this runs repeatedly. Removal matches the same target and method, so -= has
                // no effect on the first call.
                NPOH.AIPRescanBtn.Click -= new RoutedEventHandler(lPqv);
                NPOH.AIPRescanBtn.Click += new RoutedEventHandler(lPqv);
                NPOH.AIPCleanBtn.Click -= new RoutedEventHandler(OPqq);
                NPOH.AIPCleanBtn.Click += new RoutedEventHandler(OPqq);
                NPOH.AIPStopScanBtn.Click -= new RoutedEventHandler(PPqJ);
                NPOH.AIPStopScanBtn.Click += new RoutedEventHandler(PPqJ);
                // The language layout is applied last, after the panel exists and iPpc has run.
                MPqe();
            }
            catch (Exception exc)
            {
                IP12.gek("loadIdentityProtectorControl() ", exc.Message);
            }
            return NPOH;

        }
        /// <summary>
        /// Supplies the rescue-centre panel. For NL_ONE_TIME_EMAIL_REGISTER the existing BP0N is
        /// reused and gPON is left untouched. For any other setup type, both gPON and qPOo are
        /// rebuilt on every call. The return value may be null if construction threw.
        /// </summary>
        public BP0N sPq8()
        {
            try
            {
                if (gPkG.GPkA.uPf9() == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (qPOo == null)
                    {
                        qPOo = new BP0N(this);
                    }
                }
                else
                {
                    gPON = null; 
                    qPOo = null;

                    if (gPON == null)
                    {
                        gPON = new rP0O(this);
                    }
                    if (qPOo == null)
                    {
                        qPOo = new BP0N(this);
                    }
                }
            }
            catch (Exception exc)
            {
                IP12.gek("loadRescueCentreControl() ", exc.Message);
            }
            return qPOo;
        }
        /// <summary>
        /// Rescan button handler. It resets the panel to an in-progress state on the UI thread,
        /// then runs DPOr on a new thread.
        /// </summary>
        private void lPqv(object a, RoutedEventArgs c)
        {
            try
            {
                if (NPOH == null)
                {
                    NPOH = new QPpk(this);
                }
                // Counts rescans started from this button.
                gPkG.GPkA.MPcl = gPkG.GPkA.MPcl + 1;
                IPBZ(false, false);
                NPOH.txtNoItemfound.Visibility = Visibility.Collapsed;
                NPOH.txtTotalTraces.Text = "";
                NPOH.txtTotalTracesMarked.Text = "";
                // Clean stays disabled and the old results are detached until the new scan refills
                // them. This prevents cleaning a stale list.
                NPOH.AIPCleanBtn.IsEnabled = false;
                NPOH.chkSelectAll.IsChecked = false;
                // Rescan and Stop swap visibility, so only one of them can be clicked while a scan
                // runs.
                NPOH.AIPRescanBtn.Visibility = Visibility.Collapsed;
                NPOH.AIPStopScanBtn.Visibility = Visibility.Visible;
                NPOH.dgIdentyProtectorList.ItemsSource = null;
                TbIdentityProtection.Content = NPOH;
                // The flag is cleared before the thread starts, so DPOr never sees a true value
                // left over from an earlier run.
                gPkG.GPkA.UPQR = false;
                // A new Thread is a foreground thread by default, so the process stays alive until
                // DPOr returns. The name identifies it in a debugger's thread list.
                Thread loadIP = new System.Threading.Thread(DPOr);
                loadIP.Name = "loadIdentityProctor";
                loadIP.Start();
            }
            catch (Exception exc)
            {
                IP12.gek("AIPRescanBtn_Click()", exc.Message);
            }
        }
        /// <summary>
        /// Clean button handler. When rEDl() reports true, cleaning does not start and the
        /// FreeTrialOver notice is shown instead.
        /// </summary>
        private void OPqq(object a, RoutedEventArgs c)
        {
            try
            {
                if (!gPkG.GPkA.NEDg.rEDl())
                {
                    // wPQw is cleared before BPqm starts the clean, so the clean never begins with
                    // that flag still set.
                    gPkG.GPkA.wPQw = false;
                    BPqm(true);
                }
                else
                {
                    BPvw(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception exc)
            {
                IP12.gek("AIPCleanBtn_Click()", exc.Message);
            }
        }
    }
}
