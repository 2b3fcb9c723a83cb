/*
 * Windows Forms helpers for input checks and small UI tasks. The Is... validators return true only
 * for accepted text. On rejection they show a message box and hand its result back through the ref
 * DialogResult, and any exception is logged through oLog, or swallowed, and yields false. The
 * remaining methods set a control property across threads by reflection, clip a form to rounded
 * corners, open the help file, hash a file with SHA-1 and test the OS version. Targets arrive as
 * method arguments; the form or user control given to the constructor is only stored.
 */
using System ;
using System.IO ;
using ieA ;
using gPkG;

namespace Validation
{
	/// <summary>
	/// Summary description for cFormValidation.
	/// </summary>
	public class cFormValidation
	{
		//--------------------
		yet oLog = new yet();
		//--------------------
		private System.Windows.Forms.Form m_oForm=null;
		//--------------------
		private System.Windows.Forms.UserControl m_oUserControl=null;

		/// <summary>
		/// Each constructor sets one of m_oForm or m_oUserControl and leaves the other null.
		/// </summary>
		public cFormValidation(System.Windows.Forms.Form oForm)
		{
			//--------------------
			this.m_oForm = oForm;
		}

		public cFormValidation(System.Windows.Forms.UserControl oUserControl)
		{
			//--------------------
			this.m_oUserControl = oUserControl;
		}

		///<returns></returns>
		public bool IsValidDate(ref System.String sText,ref System.Windows.Forms.DialogResult DialogResult)
		{
			//---------------------------
			bool bResult=false;
			//---------------------------
			DateTime oDate;
			//---------------------------
			try
			{
				//--------
				oDate = new DateTime();
				//--------
				if (DateTime.TryParseExact(sText, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out oDate))
				{
					//---------
					sText = oDate.ToString("MM'/'dd'/'yyyy");
					//---------
					bResult = true;
				}
				else
				{
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("STR_MSG_INVALID_DATE_FORMAT"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question);
					//---------
					bResult = false;
				}
				//--------
			}
			catch(Exception oError)
			{
				//--------
				oLog.gek("IsValidDate()",oError.Message);
				//--------
			}        
			// True only when sText parses as MM/dd/yyyy under the invariant culture; sText is then
			// rewritten in that format, and the quoted slashes keep a literal '/' whatever the
			// culture. "02/30/2020" fails because the date does not exist, and a null sText fails
			// the parse; both show the invalid-format message. DialogResult changes only on
			// failure.
			return bResult;
		}

		/// <summary>
		/// To validate telehpone No format
		/// MD-71101
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="DialogResult"></param>
		/// <returns></returns>
		public bool IsValidTelephoneNo(System.String sText,ref System.Windows.Forms.DialogResult DialogResult)
		{
			//---------------------------
			bool bResult=false;
			//---------------------------
			try
			{
				//------------
				System.String strRegex = @"((\([2-9]{1}[0-9]{2}(\)))|[2-9]{1}[0-9]{2})(-| )[0-9]{3}(-| )[0-9]{4}";				
				// The pattern is not anchored. It needs an area code of three digits with the
				// first from 2 to 9, optionally in parentheses, then a dash or space, three
				// digits, a dash or space and four digits, anywhere in the text. A null sText
				// throws here, and the empty catch returns false without a message.
				System.Text.RegularExpressions.Match VarM = System.Text.RegularExpressions.Regex.Match(sText, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			    //-----------------
			    if(!System.String.IsNullOrEmpty(VarM.Value)) 
			    {
					
					// Text over 20 characters is rejected before the length comparison and gets
					// its own message.
					if(sText.Length > 20)
					{
						DialogResult = System.Windows.Forms.MessageBox.Show(sText + " " + hPGs.BPGj.LoadString("NewKeyword_CanNotContainMoreThanTwentyCharacters"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question);
					}
					else if(VarM.Length==sText.Length)
			        {
						// Accepted only when the match spans the whole text. "(212) 555-1234"
						// matches all 14 characters, while "x212 555-1234" matches 12 of its 13
						// and gets the invalid-number message.
						bResult=true;
			        }
					else
					{
						DialogResult = System.Windows.Forms.MessageBox.Show(sText + " " + hPGs.BPGj.LoadString("STR_MSG_INVALID_TELEPHONE_NO"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question);
					}
			    }
			    else
			    { 
			        //-----
					DialogResult = System.Windows.Forms.MessageBox.Show(sText + " " + hPGs.BPGj.LoadString("STR_MSG_INVALID_TELEPHONE_NO"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Question);
			        //------

			    } 
				//-------------
				
			}
			catch(Exception )
			{
			}        
			// DialogResult is not reset at the start here, so on success the caller's value is
			// left as it was.
			return bResult;
		}

		//***************************************
		/// <summary>
		/// To check whether the last four digits of the social security number are valid or not
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="DialogResult"></param>
		/// <param name="Owner"></param>
		/// <returns></returns>
		//***************************************
		public bool IsValidFourDigitSSN(System.String sText, ref System.Windows.Forms.DialogResult DialogResult, System.Windows.Forms.Form Owner)
		{
			//---------------------------
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// DialogResult starts as OK, so a caller sees OK when no message box was shown.
			bool bResult=false;
			//---------------------------
			try
			{
				//---------------------------
				System.String strRegex = @"[^\d]";
				// Removing every non-digit and comparing with the original detects any non-digit.
				// "12a4" becomes "124", differs from the original, and gets the invalid message;
				// "123" passes that test but fails the length check. \d also matches non-ASCII
				// Unicode digits, so those count as digits here.
				System.String strTargetString = System.Text.RegularExpressions.Regex.Replace(sText, strRegex, System.String.Empty);
				//--------------
				if ((sText) != strTargetString)
				{   
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show("Invalid social security number.", gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else if(sText.Length != 4)
				{
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show("Please enter only last four digits of social security number.", gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else
				{
					//---------
					bResult=true;
				}
			}
			catch(Exception oError)
			{
				//--------
				oLog.gek("IsValidCreditCard(string sText)",oError.Message);
				//--------
			}        
			// A null sText makes Regex.Replace throw; the error is logged and false is returned.
			return bResult;
		}

		//***************************************
		/// <summary>
		/// To check whether the SSN (Social security number) is valid or not
		/// Because Valid SSNs have a geographical significance and can not start with some digits, 
		/// we need to double check to verify that it is a real SSN
		/// http://en.wikipedia.org/wiki/Social_Security_number#Valid_SSNs
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="DialogResult"></param>
		/// <param name="Owner"></param>
		/// <returns></returns>
		//***************************************
		public bool IsValidSSN(System.String sText,ref System.Windows.Forms.DialogResult DialogResult, System.Windows.Forms.Form Owner)
		{
			//---------------------------
			bool bResult=false;
			//---------------------------
			System.Collections.ArrayList arrInvalidSNNs = new System.Collections.ArrayList();
			//---------------------------
			arrInvalidSNNs.Add("000000000");
			// Digit strings without dashes, compared against the matched number after its dashes
			// are removed.
			arrInvalidSNNs.Add("123456789");
			arrInvalidSNNs.Add("111111111");
			arrInvalidSNNs.Add("222222222");
			arrInvalidSNNs.Add("333333333");
			arrInvalidSNNs.Add("444444444");
			arrInvalidSNNs.Add("555555555");
			arrInvalidSNNs.Add("666666666");
			arrInvalidSNNs.Add("777777777");
			arrInvalidSNNs.Add("888888888");
			arrInvalidSNNs.Add("999999999");
			//---------------------------
			try
			{
				//--------------
				string strRegex = @"^(?!\b(\d)\1+-(\d)\1+-(\d)\1+\b)(?!123-45-6789|219-09-9999|078-05-1120)(?!666|000|9\d{2})\d{3}-(?!00)\d{2}-(?!0{4})\d{4}$";
				// Anchored pattern requiring ddd-dd-dddd. Its lookaheads reject repeats of the
				// first digit such as 111-11-1111, three numbers listed literally, an area of 666,
				// 000 or any 9xx, a group of 00 and a serial of 0000. For example, "900-12-3456"
				// fails on the area.
				System.Text.RegularExpressions.Match VarRegMatch = System.Text.RegularExpressions.Regex.Match(sText, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				//-----------------
				if(!System.String.IsNullOrEmpty(VarRegMatch.Value)) 
				{
					// With ^ and $ a match usually spans the whole text, but $ also matches before
					// a final newline. "123-45-6780\n" gives an 11-character match against 12
					// characters and is rejected here.
					if(VarRegMatch.Length==sText.Length)
					{
						//---------
						System.String SSNPurgedOfDashes = VarRegMatch.Value.Replace("-", "");
						//---------
						bool bInvalidSSn = false;
						// ArrayList.IndexOf compares with string equality, so only an exact
						// nine-digit entry from the list counts.
						int index = arrInvalidSNNs.IndexOf(SSNPurgedOfDashes);
						if (index != -1)
						{
							bInvalidSSn = true;
						}
						//---------
						if(sText.Length > 20)
						{
							//---------
							bInvalidSSn = false;
							//---------
							DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("NewKeyword_CanNotContainMoreThanTwentyCharacters"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
						}
						else if(bInvalidSSn)
						{
							//---------
							bInvalidSSn = false;
							//---------
							DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("STR_MSG__INVALID_SSN_FORMAT"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
						}
						else
						{
							//---------
							System.String strAreaNo = VarRegMatch.Value.Substring(0, 3);
							//---------
							if( gPkG.GPkA.pPfP(strAreaNo) != System.String.Empty)
							{
								// The first three characters go to gPkG.GPkA.pPfP, and the number
								// is accepted only when that call returns a non-empty string.
								bResult=true;
							}
							else
							{
								// Every rejection here uses the same localized message with OK and
								// Cancel buttons, so the caller can tell whether the user pressed
								// Cancel.
								DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("STR_MSG__INVALID_SSN_FORMAT"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
							}
						}
					}
					else
					{
						DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("STR_MSG__INVALID_SSN_FORMAT"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
					}
				}
				else
				{ 
					//-----
					DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("STR_MSG__INVALID_SSN_FORMAT"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
					//------
				} 
			}
			catch(Exception oError)
			{
				//--------
				oLog.gek("IsValidSSN(string sText)",oError.Message);
				//--------
			}        
			// DialogResult is not preset in this method, so it keeps the caller's value on
			// success.
			return bResult;
		}

		//***************************************
		/// <summary>
		/// To check whether the last four digits of the credit card number are valid or not
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="DialogResult"></param>
		/// <param name="Owner"></param>
		/// <returns></returns>
		//***************************************
		public bool IsValidCreditCard(System.String sText, ref System.Windows.Forms.DialogResult DialogResult, System.Windows.Forms.Form Owner)
		{
			//---------------------------
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// Same checks as IsValidFourDigitSSN with credit-card wording: only digits, and
			// exactly four of them.
			bool bResult=false;
			//---------------------------
			try
			{
				//---------------------------
				System.String strRegex = @"[^\d]";
				// Any non-digit makes the stripped string differ from sText; "1234" passes and
				// "12-34" does not.
				System.String strTargetString = System.Text.RegularExpressions.Regex.Replace(sText, strRegex, System.String.Empty);
				//--------------
				if ((sText) != strTargetString)
				{   
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show("Invalid credit card number.", gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else if(sText.Length != 4)
				{
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show("Please enter only last four digits of credit card number.", gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else
				{
					//---------
					bResult=true;
				}
			}
			catch(Exception oError)
			{
				//--------
				oLog.gek("IsValidCreditCard(string sText)",oError.Message);
				//--------
			}        
			// False after any message box or logged exception; DialogResult stays OK unless a box
			// was shown.
			return bResult;
		}

		//********************************************
		public void SetControlPropertyValue(System.Windows.Forms.Control oControl, System.String propName, object propValue)
		{
			// A property name that matches nothing leaves the control unchanged without error. A
			// value of the wrong type makes SetValue throw, and the error is logged.
			try
			{
				//---------
				if (oControl.InvokeRequired)
				{
					//------
					SetControlPropertyValueDelegate oDelegate = new SetControlPropertyValueDelegate(SetControlPropertyValue);
					// Invoke runs this same method on the thread that owns the control and blocks
					// until it finishes. On that thread InvokeRequired is false, so the else
					// branch does the work.
					oControl.Invoke(oDelegate, new object[] { oControl, propName, propValue });
				}
				else
				{
					//------
					System.Type t = oControl.GetType();
					//------
					foreach (System.Reflection.PropertyInfo PI in t.GetProperties())
					{
						//---------
						if (PI.Name.ToUpper() == propName.ToUpper())
						{
							//---------
							PI.SetValue(oControl, propValue, null);
							// Property names are compared uppercased, so "text" sets Text.
							// DoEvents processes pending window messages after each set, so the
							// change repaints at once.
							System.Windows.Forms.Application.DoEvents();
						}
						//---------
					}
					//------
				}
			}
			catch (Exception oError)
			{
				//---------
				oLog.gek("SetControlPropertyValue()",oError.Message);
				//---------
			}
		}

		/// <summary>
		///	To add rounded corners in a form
		/// MD-73811
		/// </summary>
		public void SetRoundedCorners( ref System.Windows.Forms.Form o_Form)
		{
			//-----------------------------------
			System.Drawing.Drawing2D.GraphicsPath oGraphPath = new System.Drawing.Drawing2D.GraphicsPath();

			oGraphPath.StartFigure();//The StartFigure and CloseFigure to keep me from having to draw a line from the end of the arc to the start of the arc.
			
			// Corners are traced clockwise: this arc starts at 180 degrees, the left side, and
			// sweeps 90 degrees to the top, inside an 8 by 8 box at the origin.
			oGraphPath.AddArc(new System.Drawing.Rectangle(0, 0, 8, 8), 180, 90);
			oGraphPath.AddLine(4, 0, o_Form.Width - 5, 0);
			// For a 300 by 200 form this arc sits in the box at x 290 to 300 and y 0 to 10, and
			// the right edge then runs from y 10 to 190.
			oGraphPath.AddArc(new System.Drawing.Rectangle(o_Form.Width - 10, 0, 10, 10), -90, 90);
			oGraphPath.AddLine(o_Form.Width, 10, o_Form.Width, o_Form.Height - 10);
			// The bottom-right arc uses a 9 by 9 box, at (290,190) for a 300 by 200 form.
			// Consecutive lines and arcs in one figure join end to end.
			oGraphPath.AddArc(new System.Drawing.RectangleF(o_Form.Width - 10, o_Form.Height - 10, 9, 9), 0, 90);
			oGraphPath.AddLine(o_Form.Width - 10, o_Form.Height, 10, o_Form.Height);
			oGraphPath.AddArc(new System.Drawing.Rectangle(0, o_Form.Height - 10, 10, 10), 90, 90);
			// The left edge runs from the bottom-left arc back up to y 11.
			oGraphPath.AddLine(0, o_Form.Height - 10, 0,  11);
			
			oGraphPath.CloseFigure();

			// The form is clipped to this region using its Width and Height at the time of the
			// call, so after a resize the method must run again to match the new size.
			o_Form.Region = new System.Drawing.Region(oGraphPath);
			
			oGraphPath.Dispose();
		}

		//***************************************

		/// <param name="o_Form"></param>
		public static void ShowHelp(System.Windows.Forms.Form o_Form)
		{
			// An empty topic makes the two-argument overload open the table of contents.
			try
			{
				//------
				ShowHelp(o_Form, System.String.Empty);
				//------
			}
			catch (Exception ) 
			{
			}
		}
		//*************************************
		/// <param name="o_Form"></param>
		public static void ShowHelp(System.Windows.Forms.Form o_Form, System.String sHelpFileTopc)
		{
			// The help file is looked up in the executable's directory. Any exception is
			// swallowed, so callers get no sign of failure.
			try
			{
				//------
				System.String sHelpFileName= System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "AdvancedIdentityProtector.chm");
				if (System.String.IsNullOrEmpty(sHelpFileTopc))
				{
					System.Windows.Forms.Help.ShowHelp(o_Form, sHelpFileName, System.Windows.Forms.HelpNavigator.TableOfContents);
				}
				else
				{
					System.Windows.Forms.Help.ShowHelp(o_Form, sHelpFileName, System.Windows.Forms.HelpNavigator.Topic, sHelpFileTopc);
				}
				//------
			}
			catch (Exception ) 
			{
			}
		}

		//*************************************
		public System.String GetSha1Hash(System.String fileName) 
		{
	        System.IO.FileStream   fileStream = null;
            // FileShare.ReadWrite lets the file be hashed while another process has it open for
            // writing.
            try 
			{
                //-------------
                fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                //-------------
                System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                // SHA-1 yields 20 bytes, read from the stream's current position to its end.
                byte[] buffer = sha1.ComputeHash(fileStream);
                fileStream.Close();

                System.Text.StringBuilder formatted = new System.Text.StringBuilder(33);
                // Each byte becomes two lowercase hex digits: Convert.ToString(0x0A, 16) gives
                // "a", which is padded to "0a". The full result is 40 characters.
                for (int i = 0; i < buffer.Length; i++) 
                    formatted.Append(System.Convert.ToString(buffer[i], 16).PadLeft(2, '0'));
                return formatted.ToString(); 
            } 
			catch (Exception ex) 
            {
                oLog.nef(string.Format("error getting getSha128 for file {0} exception {1}",fileName,ex.Message));
				// On failure the exception text is returned instead of a hash, so a caller can
				// recognize success only by the result being 40 lowercase hex characters.
				return ex.ToString();
            }
		}

		//***************************************
		/// <summary>
		///  To check os version is XP or not
		/// </summary>
		/// <returns></returns>
		//***************************************
		public bool IsWindowsXP()
		{
			// True for versions 5.1 and 5.2; 5.0 and any major version other than 5, such as 6.x,
			// give false.
			return Environment.OSVersion.Version.Major == 5 ? Environment.OSVersion.Version.Minor >= 1 : false;
		}

		//***************************************
		/// <summary>
		/// To validate credit card number to check whether it contains only digits or not
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="DialogResult"></param>
		/// <returns></returns>
		//***************************************
		public bool IsValidFourDigitCCN(System.String sText,ref System.Windows.Forms.DialogResult DialogResult)
		{
			//---------------------------
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// DialogResult starts as OK, and this variant shows localized messages with OK and
			// Cancel buttons, unlike IsValidCreditCard.
			bool bResult=false;
			//---------------------------
			try
			{
				//---------------------------
				System.String strRegex = @"[^\d]";
				// Rejects any non-digit first, then any length other than four; an empty string
				// passes the digit test and fails on length.
				System.String strTargetString = System.Text.RegularExpressions.Regex.Replace(sText, strRegex, System.String.Empty);
				//--------------
				if ((sText) != strTargetString)
				{   
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("ucPersonalVault_InvalidCreditCardNumber"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
				}
				else if(sText.Length != 4)
				{
					//---------
					DialogResult = System.Windows.Forms.MessageBox.Show(hPGs.BPGj.LoadString("ucPersonalVault_EnterOnlyLastFourDigitsOfCCN"), gPkG.GPkA.VPcQ, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
				}
				else
				{
					//---------
					bResult=true;
				}
			}
			catch(Exception oError)
			{
				//--------
				oLog.gek("IsValidFourDigitCCN(string sText)",oError.Message);
				//--------
			}        
			// A null sText throws in Regex.Replace; the error is logged and false is returned.
			return bResult;
		}

		//**********************************************
		private delegate void SetControlPropertyValueDelegate(System.Windows.Forms.Control oControl, System.String propName, object propValue);
		//**********************************************
	}
}
