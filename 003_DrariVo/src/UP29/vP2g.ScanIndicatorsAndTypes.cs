/*
 * Shows and hides animated scanning indicators on the window's panels, and defines nested data
 * types for the window. ShowScanningIndicators decides each panel's visibility from counters read
 * through gPkG.GPkA and KPeD.zPeL, and for four of the panels also from a comparison with
 * gPkG.GPkA.rPcn. The smaller show and hide methods each switch one panel on its own. The nested
 * types are plain property bags for result rows, a rectangle and monitor-info layout in the shape
 * Win32 uses, and a disposable scope that turns the Windows Forms wait cursor on and off.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace UP29
{
   public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{  
		/// <summary>
		/// Each panel is skipped when null. uPOs and fPOj need only a positive counter. The other
		/// four also need their QP1b value to be strictly below rPcn: with fPcz at 3, tPPf()
		/// returning 5 and rPcn at 5, tPOp stays hidden. The method only ever sets Visible, so an
		/// indicator that is already showing is never hidden here.
		/// </summary>
		void ShowScanningIndicators()
		{
			if (uPOs != null)
			{
				if (gPkG.GPkA.oPcc > 0L)
				{
					uPOs.ScanningGif.Visibility = Visibility.Visible;
				}
			}

			if (CPOn != null)
			{
				if (KPeD.zPeL.tPei > 0L)
				{
					if ((this.QP1b.zPPA()) < (gPkG.GPkA.rPcn))
					{
						CPOn.ScanningGif.Visibility = Visibility.Visible;
					}
				}
			}

			if (tPOp != null)
			{
				if (gPkG.GPkA.fPcz > 0L)
				{
					if ((this.QP1b.tPPf()) < (gPkG.GPkA.rPcn))
					{
						tPOp.ScanningGif.Visibility = Visibility.Visible;
					}
				}
			}

			if (OPO9 != null)
			{
				if (gPkG.GPkA.SPQC > 0)
				{
					if ((this.QP1b.GPPX()) < (gPkG.GPkA.rPcn))
					{
						OPO9.ScanningGif.Visibility = Visibility.Visible;
					}
				}
			}

			if (pPOg != null)
			{
				if (gPkG.GPkA.nPQu > 0L)
				{
					if ((this.QP1b.wPPQ()) < (gPkG.GPkA.rPcn))
					{
						pPOg.ScanningGif.Visibility = Visibility.Visible;
					}
				}
			}

			if (fPOj != null)
			{
				if (gPkG.GPkA.RPQ2 > 0)
				{
					fPOj.ScanningGif.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Unlike the tPOp branch in ShowScanningIndicators, this skips the tPPf() &lt; rPcn check
		/// and shows tPOp whenever fPcz is positive.
		/// </summary>
		void ShowPrimaryScanningIndicator()
		{
			if (tPOp != null)
			{
				if (gPkG.GPkA.fPcz > 0L)
				{
					tPOp.ScanningGif.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Collapses tPOp regardless of any counter, so the panel takes no layout space while
		/// hidden.
		/// </summary>
		void HidePrimaryScanningIndicator()
		{
			if (tPOp != null)
			{
				tPOp.ScanningGif.Visibility = Visibility.Collapsed;
			}
		}

		void RefreshAndShowSecondaryScanningIndicator()
		{
			// Runs before the null check, so gPpO is called even when pPOg is null.
			this.uPOZ.gPpO();
			if (pPOg != null)
			{
				// As in ShowPrimaryScanningIndicator, this drops the wPPQ() < rPcn comparison that
				// ShowScanningIndicators applies.
				if (gPkG.GPkA.nPQu > 0L)
				{
					pPOg.ScanningGif.Visibility = Visibility.Visible;
				}
			}
		}

		void HideOverallScanningIndicator()
		{
			if (uPOs != null)
			{
				uPOs.ScanningGif.Visibility = Visibility.Collapsed;
			}
		}
	


		/// <summary>
		/// Property bag whose RegFlag is an int and whose ItemKey and ItemValueName are kept as
		/// plain strings, with an icon image to show next to the row.
		/// </summary>
		public class VEMP
		{
			private string itemScanArea;
			private string detectedItem;
			private string scanArea;
			private string itemKey;
			private string itemValueName;
			private int regFlag;
			private System.Windows.Media.Imaging.BitmapImage iconImage;
			public string ItemScanArea
			{
				get
				{
					return this.itemScanArea;
				}
				set
				{
					this.itemScanArea = value;
				}
			}
			public string DetectedItem
			{
				get
				{
					return this.detectedItem;
				}
				set
				{
					this.detectedItem = value;
				}
			}
			public string ScanArea
			{
				get
				{
					return this.scanArea;
				}
				set
				{
					this.scanArea = value;
				}
			}
			public string ItemKey
			{
				get
				{
					return this.itemKey;
				}
				set
				{
					this.itemKey = value;
				}
			}
			public string ItemValueName
			{
				get
				{
					return this.itemValueName;
				}
				set
				{
					this.itemValueName = value;
				}
			}

			public int RegFlag
			{
				get
				{
					return this.regFlag;
				}
				set
				{
					this.regFlag = value;
				}
			}

			public System.Windows.Media.Imaging.BitmapImage icon
			{
				get
				{
					return this.iconImage;
				}
				set
				{
					this.iconImage = value;
				}
			}
		}

		/// <summary>
		/// FileSize and DateModified are strings, so whoever fills a row decides how they are
		/// formatted; nothing here parses them.
		/// </summary>
		public class cEMJ
		{
			private string itemScanArea;
			private string detectedItem;
			private string scanArea;
			private System.Windows.Media.Imaging.BitmapImage iconImage;
			private string fileSize;
			private string dateModified;
			private string fileLocation;
			public string ItemScanArea
			{
				get
				{
					return this.itemScanArea;
				}
				set
				{
					this.itemScanArea = value;
				}
			}
			public string DetectedItem
			{
				get
				{
					return this.detectedItem;
				}
				set
				{
					this.detectedItem = value;
				}
			}
			public string ScanArea
			{
				get
				{
					return this.scanArea;
				}
				set
				{
					this.scanArea = value;
				}
			}
			public System.Windows.Media.Imaging.BitmapImage icon
			{
				get
				{
					return this.iconImage;
				}
				set
				{
					this.iconImage = value;
				}
			}
			public string FileSize
			{
				get
				{
					return this.fileSize;
				}
				set
				{
					this.fileSize = value;
				}
			}
			public string DateModified
			{
				get
				{
					return this.dateModified;
				}
				set
				{
					this.dateModified = value;
				}
			}
			public string FileLocation
			{
				get
				{
					return this.fileLocation;
				}
				set
				{
					this.fileLocation = value;
				}
			}
		}

		public class PEMH
		{
			private string itemScanArea;
			private string detectedItem;
			private string scanArea;
			private System.Windows.Media.Imaging.BitmapImage iconImage;
			public string ItemScanArea
			{
				get
				{
					return this.itemScanArea;
				}
				set
				{
					this.itemScanArea = value;
				}
			}
			public string DetectedItem
			{
				get
				{
					return this.detectedItem;
				}
				set
				{
					this.detectedItem = value;
				}
			}
			public string ScanArea
			{
				get
				{
					return this.scanArea;
				}
				set
				{
					this.scanArea = value;
				}
			}
			public System.Windows.Media.Imaging.BitmapImage icon
			{
				get
				{
					return this.iconImage;
				}
				set
				{
					this.iconImage = value;
				}
			}
		}

		/// <summary>
		/// A mutable pair of ints; the two-argument constructor sets First to a and Second to b.
		/// </summary>
		public struct dE0W
		{
			public int First;
			public int Second;
			public dE0W(int a, int b)
			{
				this.First = a;
				this.Second = b;
			}
		}

		/// <summary>
		/// Field order and types follow the Win32 MONITORINFO layout. cbSize starts as the
		/// marshalled size of this class, which is the size field Win32 calls expect to find filled
		/// in.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class pE0I
		{
			public int cbSize = Marshal.SizeOf(typeof(pE0I));
			public TE0B rcMonitor = default(TE0B);
			public TE0B rcWork = default(TE0B);
			public int dwFlags = 0;
		}

		/// <summary>
		/// Sequential layout keeps the four ints in left, top, right, bottom order, which matches a
		/// Win32 RECT.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct TE0B
		{
			/// <summary>
			/// Never assigned, so it holds the default value with all four fields zero. ToString
			/// compares against it.
			/// </summary>
			public static readonly TE0B Empty;
			public int left;
			public int top;
			public int right;
			public int bottom;

			public int Width
			{
				get
				{
					// Width takes the absolute difference, so left 10 and right 4 give 6.
					return Math.Abs(this.right - this.left);
				}
			}

			public int Height
			{
				get
				{
					// Height is not made absolute, so top 10 and bottom 4 give -6.
					return this.bottom - this.top;
				}
			}

			public TE0B(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public TE0B(vP2g.TE0B rectangle)
			{
				this.left = rectangle.left;
				this.top = rectangle.top;
				this.right = rectangle.right;
				this.bottom = rectangle.bottom;
			}

			public bool IsEmpty
			{
				get
				{
					// True when either side has no positive extent: (0, 0, 0, 5) is empty because
					// left is not less than right.
					return this.left >= this.right || this.top >= this.bottom;
				}
			}

			public override string ToString()
			{
				string result;
				// Only the all-zero rectangle prints as empty. (5, 5, 5, 5) also has IsEmpty true
				// but prints its four coordinates.
				if (this == vP2g.TE0B.Empty)
				{
					result = "RECT {Empty}";
				}
				else
				{
					result = string.Concat(new object[]
					{
								"RECT { left : ",
								this.left,
								" / top : ",
								this.top,
								" / right : ",
								this.right,
								" / bottom : ",
								this.bottom,
								" }"
					});
				}
				return result;
			}

			public override bool Equals(object obj)
			{
				bool result;
				// A null or any other type returns false. Otherwise the value is unboxed and
				// compared field by field through operator ==.
				if (!(obj is vP2g.TE0B))
				{
					result = false;
				}
				else
				{
					result = (this == (vP2g.TE0B)obj);
				}
				return result;
			}

			public override int GetHashCode()
			{
				// Adds the four int hashes, so (1, 2, 3, 4) and (4, 3, 2, 1) share a hash code.
				// Equals still tells them apart because it compares each field.
				return this.left.GetHashCode() + this.top.GetHashCode() + this.right.GetHashCode() + this.bottom.GetHashCode();
			}

			public static bool operator ==(vP2g.TE0B rect1, vP2g.TE0B rect2)
			{
				return rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom;
			}

			public static bool operator !=(vP2g.TE0B rect1, vP2g.TE0B rect2)
			{
				return !(rect1 == rect2);
			}
		}


		/// <summary>
		/// Meant for a using block: the constructor turns the wait cursor on and Dispose turns it
		/// off. Instances do not count nesting, so disposing any one of them clears the cursor for
		/// all.
		/// </summary>
		public class OE01 : IDisposable
		{
			/// <summary>
			/// Static and shared by every instance. Once the ref constructor stores a handle, later
			/// instances built with the plain constructor send to that handle too, because nothing
			/// resets it.
			/// </summary>
			private static IntPtr windowHandle = IntPtr.Zero;
			[DllImport("user32.dll", EntryPoint = "SendMessage")]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

			public OE01()
			{
				OE01.SetWaitCursor(true);
			}

			public OE01(ref IntPtr hWnd)
			{
				OE01.windowHandle = hWnd;
				OE01.SetWaitCursor(true);
			}

			public void Dispose()
			{
				OE01.SetWaitCursor(false);
			}

			public static bool IsWaitCursor()
			{
				return System.Windows.Forms.Application.UseWaitCursor;
			}

			public static void SetWaitCursor(bool wait)
			{

				// Acts only when the requested state differs from Application.UseWaitCursor, so
				// repeated calls with the same value send no message.
				if (wait != System.Windows.Forms.Application.UseWaitCursor)
				{
					System.Windows.Forms.Application.UseWaitCursor = wait;

					if (OE01.windowHandle == IntPtr.Zero)
					{
						// WM_SETCURSOR is message 32 (0x20). 0xffff is HWND_BROADCAST, so every
						// top-level window is sent the message.
						const int WM_SETCURSOR = 32;
						// If no explicit HWND is available, just broadcast.
						SendMessage((IntPtr)0xffff, WM_SETCURSOR, OE01.windowHandle, (IntPtr)1);
					}
					else
					{
						const int WM_SETCURSOR = 32;
						// If an explicit HWND is available, use it.
						SendMessage(OE01.windowHandle, WM_SETCURSOR, OE01.windowHandle, (IntPtr)1);
					}
				}
			}
		}

		/// <summary>
		/// Holds one scan entry's area, title, item, details and state as strings.
		/// </summary>
		public class WE0K
		{
			private string scanArea;
			public string ScanArea
			{
				get
				{
					return this.scanArea;
				}
				set
				{
					this.scanArea = value;
				}
			}
			private string scanTitle;
			private string scanItem;
			private string scanDetails;
			private string scanState;

			public string ScanTitle
			{
				get
				{
					return this.scanTitle;
				}
				set
				{
					this.scanTitle = value;
				}
			}

			public string ScanItem
			{
				get
				{
					return this.scanItem;
				}
				set
				{
					this.scanItem = value;
				}
			}

			public string ScanDetails
			{
				get
				{
					return this.scanDetails;
				}
				set
				{
					this.scanDetails = value;
				}
			}

			public string ScanState
			{
				get
				{
					return this.scanState;
				}
				set
				{
					this.scanState = value;
				}
			}
		}

		/// <summary>
		/// Holds one folder entry: path, scan title, item name, scan area and status, all as
		/// strings.
		/// </summary>
		public class CE0N
		{
			public string FolderPath
			{
				get
				{
					return this.folderPath;
				}
				set
				{
					this.folderPath = value;
				}
			}

			private string folderPath;
			private string scanTitle;
			public string ScanTitle
			{
				get
				{
					return this.scanTitle;
				}
				set
				{
					this.scanTitle = value;
				}
			}

			private string itemName;
			public string ItemName
			{
				get
				{
					return this.itemName;
				}
				set
				{
					this.itemName = value;
				}
			}

			private string scanArea;
			public string ScanArea
			{
				get
				{
					return this.scanArea;
				}
				set
				{
					this.scanArea = value;
				}
			}

			private string itemStatus;

			public string ItemStatus
			{
				get
				{
					return this.itemStatus;
				}
				set
				{
					this.itemStatus = value;
				}
			}
		}

		/// <summary>
		/// sFName is backed by fileName and sFTime by fileTime, which is a DateTime rather than a
		/// string.
		/// </summary>
		public class nEKT
		{
			private string fileName;
			public string sFName
			{
				get
				{
					return this.fileName;
				}
				set
				{
					this.fileName = value;
				}
			}

			private DateTime fileTime;
			public DateTime sFTime
			{
				get
				{
					return this.fileTime;
				}
				set
				{
					this.fileTime = value;
				}
			}
		}

		/// <summary>
		/// Holds an entry's name, publisher, version and location. The lowercase properties map to
		/// the program-prefixed fields; location reads programLocation, which is declared just
		/// before programVersion.
		/// </summary>
		public class iEKV
		{
			private string programName;
			public string name
			{
				get
				{
					return this.programName;
				}
				set
				{
					this.programName = value;
				}
			}


			private string programPublisher;

			public string publisher
			{
				get
				{
					return this.programPublisher;
				}
				set
				{
					this.programPublisher = value;
				}
			}

			private string programLocation;
			private string programVersion;
			public string version
			{
				get
				{
					return this.programVersion;
				}
				set
				{
					this.programVersion = value;
				}
			}

			public string location
			{
				get
				{
					return this.programLocation;
				}
				set
				{
					this.programLocation = value;
				}
			}
		}

		
	}
}
