/*
 * Validates text typed into dialogs and provides small form helpers. Each validator returns true
 * only when the input passes. Otherwise it shows a message box and stores the user's choice in the
 * ref DialogResult. Exceptions are caught, and most are logged through the logger field. The
 * remaining members set control properties from any thread, round a form's corners, open the help
 * file, hash a file with SHA-1 and check the OS version number.
 */
using HQb2;
using lcM;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using zQRk;

namespace PQv3
{
	public partial class sQv8
	{
		/// <summary>
		/// Receives a tag and the exception message from the catch blocks. Both constructors create
		/// it, so it is set before any method runs.
		/// </summary>
		private Ucb logger;

		private Form ownerForm;

		private UserControl ownerControl;

		/// <summary>
		/// Exactly one of ownerForm and ownerControl ends up set, depending on which constructor
		/// runs. The other stays null.
		/// </summary>
		public sQv8(Form form)
		{

			logger = new Ucb();
			ownerForm = null;
			ownerControl = null;
			ownerForm = form;
		}

		public sQv8(UserControl control)
		{

			logger = new Ucb();
			ownerForm = null;
			ownerControl = null;
			ownerControl = control;
		}

		public bool vQvp(ref string dateText, ref DialogResult result)
		{
			bool flag = false;
			try
			{
				DateTime dateTime = default(DateTime);
				// The exact format accepts a day number, an abbreviated English month name and a
				// four-digit year. Anything else, including an empty or null string, fails without
				// throwing.
				if (DateTime.TryParseExact(dateText, "d MMM yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
				{
					// The caller's string is rewritten only on success, and a single-digit day
					// such as 5 becomes 05. The '/' in the format is replaced by the current
					// culture's date separator.
					dateText = dateTime.ToString("dd/MM/yyyy");
					flag = true;
				}
				else
				{
					// result is assigned only on failure. On success the caller's value is left as
					// it was.
					result = MessageBox.Show(HQb2.uQbp.LoadString("[#WiseTran11002#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Question);
					flag = false;
				}
			}
			catch (Exception ex)
			{
				logger.HcS("TestDate", ex.Message);
			}
			return flag;
		}

		public bool qQv2(string text, ref DialogResult result)
		{
			bool flag = false;
			try
			{
				// Matches the first run of characters from space through 0x7F.
				string pattern = "[\\x20-\\x7F]+";
				Match match = Regex.Match(text, pattern, RegexOptions.IgnoreCase);
				if (!string.IsNullOrEmpty(match.Value))
				{
					// The 20-character limit is checked only after some printable ASCII is found,
					// so an empty string falls to the final else.
					if (text.Length > 20)
					{
						result = MessageBox.Show(text + " " + HQb2.uQbp.LoadString("[#WiseTran11004#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Question);
					}
					else if (match.Length == text.Length)
					{
						flag = true;
					}
					else
					{
						result = MessageBox.Show(text + " " + HQb2.uQbp.LoadString("[#WiseTran11003#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Question);
					}
				}
				else
				{
					result = MessageBox.Show(text + " " + HQb2.uQbp.LoadString("[#WiseTran11003#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Question);
				}
			}
			catch (Exception)
			{
			}
			// A null text makes Regex.Match throw. The empty catch then returns false with no
			// message and result unchanged.
			return flag;
		}

		public bool pQvn(string profileId, ref DialogResult result, Form form)
		{
			// result starts as OK, so a caller sees OK when the ID passes and no box was shown.
			result = DialogResult.OK;
			bool flag = false;
			try
			{
				string pattern = "[^a-zA-Z0-9_]+";
				string strB = Regex.Replace(profileId, pattern, string.Empty);
				// Stripping every character outside letters, digits and underscore, then comparing
				// with the input, detects any disallowed character. Underscore passes, so "ab_1"
				// is accepted while "ab-1" is rejected.
				if (profileId != strB)
				{
					result = MessageBox.Show("Please use only English characters (a-z or A-Z) and numbers (0-9).", hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (profileId.Length != 4)
				{
					result = MessageBox.Show("Please type 4 English characters (a-z or A-Z) and numbers (0-9).", hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				// A null profileId throws in Regex.Replace and lands here, so it is logged and
				// false is returned.
				logger.HcS("TestLengthIDProfileDetele", ex.Message);
			}
			return flag;
		}

		/// <summary>
		/// The code must be eight characters: a 2 or 3, three digits, one of W, M, Z, S, Q or P, then
		/// three letters or digits. Case is ignored.
		/// </summary>
		public bool zQvX(string code, ref DialogResult result, Form form)
		{
			bool flag = false;
			// Suffixes that disqualify an otherwise well-formed code. There are eleven entries.
			ArrayList arrayList = new ArrayList();
			arrayList.Add("GFD");
			arrayList.Add("E76");
			arrayList.Add("PAE");
			arrayList.Add("EC2");
			arrayList.Add("6AS");
			arrayList.Add("D56");
			arrayList.Add("EF6");
			arrayList.Add("T1B");
			arrayList.Add("AH6");
			arrayList.Add("J7D");
			arrayList.Add("DTG");
			try
			{
				// The anchors and fixed counts allow exactly eight characters, for example
				// "2123WABC".
				string pattern = "^[2-3]{1}[0-9]{3}[WMZSQP][0-9A-Z]{3}$";
				Match match = Regex.Match(code, pattern, RegexOptions.IgnoreCase);
				if (!string.IsNullOrEmpty(match.Value))
				{
					// In .NET, $ also matches before a trailing newline. So "2123WABC\n" matches
					// eight characters against a length of nine and falls to the else below.
					if (match.Length == code.Length)
					{
						// A code whose last three characters match an entry in the list is
						// rejected. IndexOf compares case-sensitively.
						string value = match.Value.Substring(match.Value.Length - 3);
						bool flag2 = false;
						int num = arrayList.IndexOf(value);
						if (num != -1)
						{
							flag2 = true;
						}
						// The pattern allows exactly eight characters, so this branch cannot be
						// reached once the match succeeds.
						if (code.Length > 20)
						{
							flag2 = false;
							result = MessageBox.Show(uQbp.LoadString("[#WiseTran11005#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						}
						else if (flag2)
						{
							flag2 = false;
							result = MessageBox.Show(uQbp.LoadString("[#WiseTran11006#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						}
						else
						{
							// The first three characters, for example "212", go to gQMs.rQMb. The
							// code is accepted only when that call returns something other than an
							// empty string.
							string str = match.Value.Substring(0, 3);
							if (hQMj.gQMs.rQMb(str) != string.Empty)
							{
								flag = true;
							}
							else
							{
								result = MessageBox.Show(uQbp.LoadString("[#WiseTran11007#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
							}
						}
					}
					else
					{
						result = MessageBox.Show(uQbp.LoadString("[#WiseTran11003#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					}
				}
				else
				{
					// Any code the pattern rejects ends here, such as one starting with 4. These
					// boxes offer OK and Cancel, so result can come back as Cancel.
					result = MessageBox.Show(uQbp.LoadString("[#WiseTran11008#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
			}
			catch (Exception ex)
			{
				logger.HcS("TestIsUnattended", ex.Message);
			}
			return flag;
		}

		/// <summary>
		/// Same checks as pQvn, with different message punctuation and log tag. Keep the two in
		/// step when changing the rules.
		/// </summary>
		public bool GQvP(string profileId, ref DialogResult result, Form form)
		{
			result = DialogResult.OK;
			bool flag = false;
			try
			{
				string pattern = "[^a-zA-Z0-9_]+";
				string strB = Regex.Replace(profileId, pattern, string.Empty);
				if (profileId != strB)
				{
					result = MessageBox.Show("Please use only English characters (a-z or A-Z) and numbers (0-9)!", hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (profileId.Length != 4)
				{
					result = MessageBox.Show("Please type 4 English characters (a-z or A-Z) and numbers (0-9)!", hQMj.gQMs.FQgR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				logger.HcS("TestLengthIDProfileClean", ex.Message);
			}
			return flag;
		}

		public void tQvN(Control control, string propertyName, object value)
		{
			try
			{
				// Controls must be touched on the thread that created them. This re-enters the
				// same method through Invoke, which waits until the UI thread has run it.
				if (control.InvokeRequired)
				{
					sEIJ method = tQvN;
					control.Invoke(method, control, propertyName, value);
				}
				else
				{
					PropertyInfo[] properties = control.GetType().GetProperties();
					PropertyInfo[] array = properties;
					foreach (PropertyInfo propertyInfo in array)
					{
						// The property name is compared ignoring case, so "text" sets Text.
						if (propertyInfo.Name.ToUpper() == propertyName.ToUpper())
						{
							// SetValue throws when value does not fit the property's type. The
							// catch below logs it, and the loop stops.
							propertyInfo.SetValue(control, value, null);
							// Pumps pending messages so the change repaints before returning.
							// Other queued events can also run at this point.
							Application.DoEvents();
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.HcS(zv1.mH1("\\'~q~wj}~r7y~|wj~uw$~*uxCuU"), ex.Message);
			}
		}

		public void gQvo(ref Form form)
		{
			// Builds a closed outline with arcs at all four corners from the form's current Width
			// and Height. Outside the outline the form is neither drawn nor clickable. The region
			// does not follow later resizes, so call again after one.
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddArc(new Rectangle(0, 0, 8, 8), 180f, 90f);
			path.AddLine(4, 0, form.Width - 5, 0);
			path.AddArc(new Rectangle(form.Width - 10, 0, 10, 10), -90f, 90f);
			path.AddLine(form.Width, 10, form.Width, form.Height - 10);
			path.AddArc(new RectangleF((float)(form.Width - 10), (float)(form.Height - 10), 9f, 9f), 0f, 90f);
			path.AddLine(form.Width - 10, form.Height, 10, form.Height);
			path.AddArc(new Rectangle(0, form.Height - 10, 10, 10), 90f, 90f);
			path.AddLine(0, form.Height - 10, 0, 11);
			path.CloseFigure();
			// The Region is built from the path before the path is disposed.
			form.Region = new Region(path);
			path.Dispose();
		}

		public static void mQva(Form form)
		{
			try
			{
				aQvr(form, string.Empty);
			}
			catch (Exception)
			{
			}
		}

		public static void aQvr(Form form, string topic)
		{
			try
			{
				// The help file is looked up in the executable's own directory.
				string helpNamespace = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), zv1.mH1("\\'~q)!F\u007fCwPs\u007fP$T(ql"));
				// An empty topic opens the table of contents, which is how mQva calls it. Any
				// exception is swallowed, so a failure shows nothing.
				if (string.IsNullOrEmpty(topic))
				{
					Help.ShowHelp(form, helpNamespace, HelpNavigator.TableOfContents);
				}
				else
				{
					Help.ShowHelp(form, helpNamespace, HelpNavigator.Topic, topic);
				}
			}
			catch (Exception)
			{
			}
		}

		public string gQvK(string filePath)
		{
			string result;
			try
			{
				// FileShare.ReadWrite lets the file be hashed while another process holds it open
				// for writing.
				FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				SHA1 sHA = new SHA1CryptoServiceProvider();
				byte[] array = sHA.ComputeHash(fileStream);
				fileStream.Close();
				StringBuilder stringBuilder = new StringBuilder(33);
				for (int i = 0; i < array.Length; i++)
				{
					// Each byte becomes two lowercase hex digits: 0x0A gives "a", padded to "0a".
					// The 20-byte SHA-1 digest therefore yields 40 characters.
					stringBuilder.Append(Convert.ToString(array[i], 16).PadLeft(2, '0'));
				}
				result = stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				logger.ucg(zv1.mH1("]^a~sQqqj~X)") + filePath + zv1.mH1("'P$") + ex.Message);
				// On failure the exception text is returned instead of a hash. A caller comparing
				// hashes gets a mismatch rather than an error.
				result = ex.ToString();
			}
			return result;
		}

		public bool WQvi()
		{
			bool result;
			// True only for major version 5 with minor 1 or higher. Versions 5.1 and 5.2 give
			// true, while 5.0 and 6.0 give false.
			if (Environment.OSVersion.Version.Major == 5)
			{
				result = (Environment.OSVersion.Version.Minor >= 1);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool QQv7(string languageId, ref DialogResult result)
		{
			result = DialogResult.OK;
			bool flag = false;
			try
			{
				// Only digits and '.' are allowed, and the length must be 4. "1033" and "1.03"
				// pass, "10a3" fails the first check and "103" fails the second.
				string pattern = "[^0-9\\.]+";
				string strB = Regex.Replace(languageId, pattern, string.Empty);
				if (languageId != strB)
				{
					result = MessageBox.Show(HQb2.uQbp.LoadString("[#WiseTran11232#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				else if (languageId.Length != 4)
				{
					result = MessageBox.Show(HQb2.uQbp.LoadString("[#WiseTran11234#]"), hQMj.gQMs.FQgR, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				else
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				logger.HcS("TestLengthIDLanguage", ex.Message);
			}
			return flag;
		}
	}

}
