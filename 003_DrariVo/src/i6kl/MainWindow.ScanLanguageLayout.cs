/*
 * Adjusts the scan view's font sizes, margins, widths, heights and text wrapping to a code string
 * read from gqNH.AqN5.rqZp().YqNf() and lowercased. ApplyScanLanguageLayout works mostly on
 * ucScan's header, buttons and footer, plus a few item detail labels. ApplyScanItemLanguageLayout
 * works on the scan items' name labels for fewer codes. Both methods return early when the
 * accessor is null or the code is "en", switch on the code, and assign fixed values. For any one
 * code the two methods set different properties, so calling them in either order gives the same
 * layout.
 */
using System;
using System.Windows;

namespace i6kl
{
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Writes fixed layout values straight onto controls of ucScan and of the scan item
		/// controls junkScanItem, malwareScanItem and identityScanItem. Nothing here restores
		/// defaults, so any property a case leaves alone keeps its earlier value, and a second call
		/// with another code layers on top of the first.
		/// </summary>
		public void ApplyScanLanguageLayout()
		{
			// A failure anywhere below, such as YqNf() returning null so that ToLower throws, is
			// caught at the end. The controls assigned before the throw keep their new values.
			try
			{
				// When rqZp() yields null, no case runs and the layout stays as it was.
				if (gqNH.AqN5.rqZp() != null) {
					// Lowercasing lets "EN" or "PtBr" match the same branches as their lowercase
					// forms.
					if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en") {
						// The code is read again here rather than reusing the value tested above,
						// so rqZp() and YqNf() run twice on this path.
						string str = gqNH.AqN5.rqZp().YqNf().ToLower();
						// Codes with no case, such as "pt" or "zh", fall through without changing
						// anything.
						switch (str) {
							// All WPF Thickness values below are given as (left, top, right,
							// bottom). For example, (0, 0, 60, 0) pushes ScanHeader3 60 units in
							// from its right edge.
							case "ptbr":
								ucScan.RescanNowText.FontSize = 9;
								ucScan.StopScanText.FontSize = 8;
								ucScan.StopScanText.Width = 120;
								ucScan.CleanNowText.FontSize = 14;
								ucScan.CleanNowTextUpper.FontSize = 14;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 60, 0);
								ucScan.btnRescan.Width = 140;
								// Only this case and the "ja" case move junkScanItem's details
								// label in this method.
								junkScanItem.ItemNameDetails.Margin = new Thickness(10, 0, 0, 4);
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 90, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 185, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								// With wrapping on and a fixed 80 by 40 box, a long button caption
								// breaks onto a second line instead of widening the button.
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Follows the same pattern as the Portuguese case, with smaller
							// CleanNow text (12), a 21-point header, and the RescanNowText caption
							// set 6 units lower.
							case "es":
								ucScan.RescanNowText.FontSize = 9;
								ucScan.StopScanText.FontSize = 8;
								ucScan.StopScanText.Width = 120;
								ucScan.CleanNowText.FontSize = 12;
								ucScan.CleanNowTextUpper.FontSize = 12;
								ucScan.btnRescan.Width = 140;
								ucScan.ScanHeaderText.FontSize = 21;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 20, 0);
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 80, 0);
								ucScan.btnExportLog.Margin = new Thickness(35, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 185, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 6, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Also shrinks the item detail fonts of junkScanItem (12) and
							// identityScanItem (11) and sets RecoverableSpace to 14. Its right
							// margins for btnRescan (170) and btnStopScan (240) keep both buttons
							// on the row 33 units down.
							case "it":
								ucScan.StopScanText.Margin = new Thickness(15, 0, 0, 0);
								ucScan.StopScanText.FontSize = 16;
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 130;
								junkScanItem.ItemNameDetails.FontSize = 12;
								identityScanItem.ItemNameDetails.FontSize = 11;
								// A chained assignment gives both CleanNow labels the same size,
								// 14.
								ucScan.CleanNowTextUpper.FontSize = ucScan.CleanNowText.FontSize = 14;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 50, 0);
								ucScan.btnRescan.Width = 150;
								ucScan.RescanNowText.FontSize = ucScan.StopScanText.FontSize = 10;
								ucScan.ScanHeaderText.FontSize = 17;
								ucScan.RecoverableSpace.FontSize = 14;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 97, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 170, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Does not touch the CleanNow labels or btnRescan's width, so those
							// keep whatever size they already had.
							case "sv":
								ucScan.RescanNowText.FontSize = 9;
								ucScan.StopScanText.FontSize = 10;
								ucScan.StopScanText.Width = 145;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 40, 0);
								ucScan.ScanHeaderText.FontSize = 16;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 60, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 220, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 5, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Uses the widest btnRescan (160) among these cases, together with the
							// smallest right margin for it (158).
							case "ru":
								ucScan.RescanNowText.FontSize = 10;
								ucScan.StopScanText.FontSize = 9;
								ucScan.CleanNowText.FontSize = ucScan.CleanNowTextUpper.FontSize = 14;
								// Thickness(0) removes every margin from ScanHeader3 rather than
								// only the right one.
								ucScan.ScanHeader3.Margin = new Thickness(0);
								junkScanItem.ItemNameDetails.FontSize = 12;
								ucScan.ScanHeaderText.FontSize = 16;
								ucScan.btnRescan.Width = 160;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 48, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 158, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Apart from the French case, only the German case also wraps the
							// ExportLog caption into an 80 by 40 box.
							case "fr":
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.FontSize = 16;
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								ucScan.CleanNowTextUpper.FontSize = ucScan.CleanNowText.FontSize = 13;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 20, 0);
								ucScan.btnRescan.Width = 150;
								ucScan.RescanNowText.FontSize = ucScan.StopScanText.FontSize = 9;
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.ScanHeaderText.FontSize = 21;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 85.5, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 180, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								// ExportLog gets the same wrap and size treatment as the two other
								// button captions, so all three captions line up in 80 by 40
								// boxes.
								ucScan.ExportLog.TextWrapping = TextWrapping.Wrap;
								ucScan.ExportLog.Height = 40;
								ucScan.ExportLog.Width = 80;
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								break;
							// Also sets malwareScanItem's details font (13). It is one of three
							// cases, with Danish and Norwegian, that enlarge the CleanNow labels
							// to 18.
							case "de":
								junkScanItem.ItemNameDetails.FontSize = 12;
								malwareScanItem.ItemNameDetails.FontSize = 13;
								ucScan.CleanNowTextUpper.FontSize = ucScan.CleanNowText.FontSize = 18;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 50, 0);
								ucScan.btnRescan.Width = 150;
								ucScan.RescanNowText.FontSize = ucScan.StopScanText.FontSize = 10;
								ucScan.ScanHeaderText.FontSize = 16;
								ucScan.RecoverableSpace.FontSize = 14;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 97, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 180, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.ExportLog.TextWrapping = TextWrapping.Wrap;
								ucScan.ExportLog.Height = 40;
								ucScan.ExportLog.Width = 80;
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// A shorter case. It sets no wrapping, height or width on the button
							// captions and leaves txtFooter alone. Both btnRescan and btnStopScan
							// sit 220 units from the right.
							case "da":
								// Only this case and the "ja" case resize junkScanItem's main name
								// label instead of its details label.
								junkScanItem.ItemName.FontSize = 17;
								ucScan.CleanNowTextUpper.FontSize = ucScan.CleanNowText.FontSize = 18;
								ucScan.StopScanText.FontSize = 9;
								ucScan.RescanNowText.FontSize = 12;
								ucScan.ExportLog.FontSize = 11;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 40, 0);
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 92.5, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 220, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 220, 0);
								break;
							// Matches the Russian case for the caption and CleanNow font pattern,
							// but gives the header 20 points and different right margins (60 and
							// 70) on ScanHeader3 and ScanHeader4.
							case "fi":
								ucScan.RescanNowText.FontSize = 10;
								ucScan.StopScanText.FontSize = 9;
								ucScan.CleanNowText.FontSize = ucScan.CleanNowTextUpper.FontSize = 16;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 60, 0);
								junkScanItem.ItemNameDetails.FontSize = 12;
								ucScan.ScanHeaderText.FontSize = 20;
								ucScan.btnRescan.Width = 160;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 70, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 185, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// btnRescan's margin is set twice in this case. The assignment with a
							// right margin of 185 further down is the one that remains.
							case "no":
								ucScan.RescanNowText.FontSize = 10;
								ucScan.StopScanText.FontSize = 9;
								ucScan.CleanNowText.FontSize = ucScan.CleanNowTextUpper.FontSize = 18;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 20, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 233, 0);
								ucScan.btnRescan.Width = 140;
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 97, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 185, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.txtFooter.FontSize = 11;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
							// Like the Danish case, it leaves StopScanText unwrapped and unsized
							// and puts btnStopScan 220 units from the right.
							case "nl":
								ucScan.RescanNowText.FontSize = ucScan.StopScanText.FontSize = 10;
								ucScan.CleanNowText.FontSize = 16;
								ucScan.CleanNowTextUpper.FontSize = 16;
								ucScan.btnRescan.Width = 150;
								junkScanItem.ItemNameDetails.FontSize = 12;
								ucScan.ExportLog.FontSize = 11;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 60, 0);
								// The negative left margin lets ScanHeader4 extend 20 units past
								// its left edge while the 128.5 right margin pulls it in from the
								// right.
								ucScan.ScanHeader4.Margin = new Thickness(-20, 0, 128.5, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 165, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 220, 0);
								break;
							// The most extensive case. It adjusts the progress description and the
							// name and details labels of all three scan items, in addition to the
							// shared button layout. It does not set txtFooter's size.
							case "ja":
								ucScan.RescanNowText.FontSize = 9;
								ucScan.StopScanText.FontSize = 14;
								// Both CleanNow labels get the same 5-unit left inset and 13-point
								// size, so the upper and lower text stay aligned.
								ucScan.CleanNowText.Margin = new Thickness(5, 0, 0, 0);
								ucScan.CleanNowText.FontSize = 13;
								ucScan.CleanNowTextUpper.Margin = new Thickness(5, 0, 0, 0);
								ucScan.CleanNowTextUpper.FontSize = 13;
								ucScan.ScanHeader3.Margin = new Thickness(0, 0, 20, 0);
								ucScan.ScanHeaderText.FontSize = 20;
								junkScanItem.ItemName.FontSize = 14;
								ucScan.ScanProgressDesc.FontSize = 11;
								junkScanItem.ItemNameDetails.FontSize = 12;
								// Gives junkScanItem's details label a top margin of 5, while
								// malwareScanItem and identityScanItem below get a bottom margin
								// of 5.
								junkScanItem.ItemNameDetails.Margin = new Thickness(16, 5, 0, 0);
								malwareScanItem.ItemNameDetails.FontSize = 12;
								malwareScanItem.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
								identityScanItem.ItemNameDetails.FontSize = 12;
								identityScanItem.ItemNameDetails.Margin = new Thickness(16, 0, 0, 5);
								ucScan.ScanHeader4.Margin = new Thickness(0, 0, 126, 0);
								ucScan.btnExportLog.Margin = new Thickness(45, 33, 0, 0);
								ucScan.btnRescan.Margin = new Thickness(0, 33, 220, 0);
								ucScan.RescanNowText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.RescanNowText.TextWrapping = TextWrapping.Wrap;
								ucScan.RescanNowText.Height = 40;
								ucScan.RescanNowText.Width = 80;
								ucScan.ExportLog.Margin = new Thickness(3, 0, 0, 0);
								ucScan.btnStopScan.Margin = new Thickness(0, 33, 240, 0);
								ucScan.ExportLog.FontSize = 9;
								ucScan.StopScanText.Margin = new Thickness(3, 0, 0, 0);
								ucScan.StopScanText.TextWrapping = TextWrapping.Wrap;
								ucScan.StopScanText.Width = 80;
								ucScan.StopScanText.Height = 40;
								break;
						}
					}
				}
				// The explicit return only ends the method; success gives no value back to
				// callers.
				return;
			}
			catch (Exception ex) { U62d.wV9("Scan_Multilingual() ", ex.Message); return; }
		}

		/// <summary>
		/// Adjusts scan item name labels for four codes: es, sv, ru and no. It is called separately
		/// from ApplyScanLanguageLayout and does not set any property that the other method sets
		/// for the same code.
		/// </summary>
		public void ApplyScanItemLanguageLayout()
		{
			// Like the method above, it catches any exception, including a null code string
			// reaching ToLower, and passes the message to U62d.wV9 under the same
			// "Scan_Multilingual() " tag.
			try
			{
				// A null rqZp() result skips all changes, the same as an unmatched code.
				if (gqNH.AqN5.rqZp() != null) {
					if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en") {
						string str = gqNH.AqN5.rqZp().YqNf().ToLower();
						// Only four codes have cases here. Portuguese, Italian, French, German,
						// Danish, Finnish, Dutch and Japanese get no item-level changes from this
						// method.
						switch (str) {
							// The Spanish case makes the largest number of item changes. It sets a
							// 12-point details font on every listed item and a 16-point main name
							// on malwareScanItem.
							case "es":
								malwareScanItem.ItemName.FontSize = 16;
								tempScanItem.ItemNameDetails.FontSize = 12;
								driverScanItem.ItemNameDetails.FontSize = 12;
								junkScanItem.ItemNameDetails.FontSize = 12;
								// Bottom margins of 2 here replace the bottom margin of 4 that the
								// Portuguese window layout gives junkScanItem, if both ever ran in one
								// session.
								junkScanItem.ItemNameDetails.Margin = new Thickness(10, 0, 0, 2);
								// identityScanItem receives only a font change here. Its margin
								// keeps whatever value it had before.
								identityScanItem.ItemNameDetails.FontSize = 12;
								malwareScanItem.ItemNameDetails.FontSize = 12;
								// Gives malwareScanItem the same details margin as junkScanItem,
								// so both detail lines sit 10 units in from the left.
								malwareScanItem.ItemNameDetails.Margin = new Thickness(10, 0, 0, 2);
								break;
							// For Swedish only one property changes: malwareScanItem's details
							// font, set to 12.
							case "sv":
								malwareScanItem.ItemNameDetails.FontSize = 12;
								break;
							// Same sizes as the Spanish values for malwareScanItem: 16 for its
							// name and 12 for its details.
							case "ru":
								malwareScanItem.ItemName.FontSize = 16;
								malwareScanItem.ItemNameDetails.FontSize = 12;
								break;
							// Moves malwareScanItem's name and details apart vertically instead of
							// resizing its name.
							case "no":
								// The name gets a bottom margin of 15 and the details below get a
								// top margin of 10.
								malwareScanItem.ItemName.Margin = new Thickness(16, 0, 0, 15);
								malwareScanItem.ItemNameDetails.Margin = new Thickness(16, 10, 0, 0);
								malwareScanItem.ItemNameDetails.FontSize = 12;
								break;
						}
					}
				}
				// Reached after any case or no case at all. Nothing signals to callers which
				// layout, if any, was applied.
				return;
			}
			catch (Exception ex) { U62d.wV9("Scan_Multilingual() ", ex.Message); return; }
		}
	}
}
