/*
 * Turns changes on the machine into tray alerts through dQAI, as part of the window class BQ6F.
 * Each watcher polls one source: the newest Error entry of an event log, the drive list, the
 * startup entries from gQKo.mQKN.kQKD, or the installed-software entries read from the registry.
 * It compares what it read with a snapshot kept in a field, alerts on the difference and then
 * replaces the snapshot. The software watcher SQGq fills mQpd through zQGj and BQGC, diffs it by
 * name against EQpE, and hands each install, update or uninstall to DQGu, which filters it through
 * EQGJ. The other methods write registry values, add a status item to a list, restore the window,
 * start a scan and manage tab tags.
 */
using HQ9s;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace aQ6A
{

	public partial class BQ6F : Window
	{
		/// <summary>
		/// Reads the newest Error entry of the log and machine named by the decoded strings, trims
		/// its message, and stores the text and time in a new HEnx. When there is no Error entry,
		/// or any step throws, the HEnx is returned with its fields unset by this code, so the
		/// result is never null.
		/// </summary>
		public HEnx WQGe()
		{
			EventLog eventLog = null;
			HEnx hEnx = new HEnx();
			try
			{
				eventLog = new EventLog
				{
					Log = hECL.BECh.EECs(1029432289 ^ 1029219209),
					MachineName = hECL.BECh.EECs(-2128544891 ^ -2128572139)
				};
				// Because of Take(1) after the descending sort, the list holds at most one entry
				// and the loop below runs zero times or once.
				List<EventLogEntry> list = eventLog.Entries.Cast<EventLogEntry>().Where((EventLogEntry entry) => entry.EntryType == EventLogEntryType.Error).OrderByDescending((EventLogEntry entry) => entry.TimeGenerated).Take(1)
					.ToList();
				foreach (EventLogEntry item in list)
				{
					string text = item.Message;
					// The test is num > 0 rather than >= 0, so a marker at index 0 is left in
					// place. Otherwise everything from the first marker on is cut off.
					int num = text.IndexOf(hECL.BECh.EECs(-1409255214 ^ -1409264100));
					if (num > 0)
					{
						text = text.Substring(0, num);
					}
					// Keeps the text starting two characters after where this marker begins: a
					// marker found at index 5 leaves the text from index 7 on.
					num = text.IndexOf(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896732231));
					if (num > 0)
					{
						text = text.Substring(num + 2);
					}
					// Uses LastIndexOf, so only the part after the final occurrence of this marker
					// is dropped.
					num = text.LastIndexOf(hECL.BECh.EECs(1660997191 ^ 1661006825));
					if (num > 0)
					{
						text = text.Substring(0, num);
					}
					DateTime timeGenerated = item.TimeGenerated;
					hEnx.sFName = text;
					hEnx.sFTime = timeGenerated;
				}
			}
			catch (Exception ex)
			{
				NQ4T.ucg(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323433615) + ex.Message);
			}
			return hEnx;
		}

		/// <summary>
		/// Compares the fresh result of WQGe (BQ30) with the last seen crash EQ3g and raises a
		/// CrashProgramAlert when either differs. The new value then becomes the baseline.
		/// </summary>
		private void GQGD()
		{
			try
			{
				BQ30 = WQGe();
				// WQGe always returns an object, so this test depends on EQ3g. This method never
				// fills EQ3g from null, so while it is null no alert is raised here.
				bool flag = EQ3g != null && BQ30 != null;
				if (flag)
				{
					// DateTime.Compare returns 0 only for identical ticks, so the same message
					// logged again at a new time still counts as a change.
					int num = DateTime.Compare(EQ3g.sFTime, BQ30.sFTime);
					bool flag2 = EQ3g.sFName != BQ30.sFName || num != 0;
					if (flag2)
					{
						dQAI(eTrayNagEvents.CrashProgramAlert, BQ30.sFName, true);
						EQ3g = BQ30;
					}
				}
			}
			catch (Exception ex)
			{
				NQ4T.ucg(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064794800) + ex.Message);
			}
		}

		/// <summary>
		/// Raises a new-device alert for a drive whose name is not in the stored snapshot cQ3T.
		/// </summary>
		private void UQGm()
		{
			try
			{
				YQ3x = DriveInfo.GetDrives();
				bool flag = cQ3T != null && YQ3x != null;
				if (flag)
				{
					// A drop in count refreshes the snapshot. Otherwise the drives are compared
					// against it by name. Drives that disappear produce no alert.
					bool flag2 = YQ3x.Count() >= cQ3T.Count();
					if (flag2)
					{
						// The loop runs from the last drive down and stops before index 0, so the
						// first drive returned by GetDrives is never compared.
						for (int num = YQ3x.Count() - 1; num > 0; num--)
						{
							DriveInfo driveInfo = YQ3x[num];
							bool flag3 = true;
							// flag3 starts true, so an empty snapshot treats every drive as known.
							// Each miss resets it to false, and only a name match breaks out with
							// true.
							for (int i = 0; i < cQ3T.Count(); i++)
							{
								DriveInfo driveInfo2 = cQ3T[i];
								bool flag4 = driveInfo2.Name == driveInfo.Name;
								if (flag4)
								{
									flag3 = true;
									break;
								}
								flag3 = false;
							}
							bool flag5 = flag3;
							if (!flag5)
							{
								// Only the first unknown drive found from the end raises an alert.
								// The snapshot is then replaced, so other drives that appeared at
								// the same time are absorbed without an alert.
								dQAI(eTrayNagEvents.NewDeviceAlert, string.Format(hECL.BECh.EECs(-799053754 ^ -799052814), driveInfo.VolumeLabel, driveInfo.Name), true);
								cQ3T = YQ3x;
								break;
							}
						}
					}
					else
					{
						cQ3T = YQ3x;
					}
				}
			}
			catch (Exception ex)
			{
				NQ4T.ucg(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848965140) + ex.Message);
			}
		}

		/// <summary>
		/// Opens, writable, the HKCU subkey whose path comes from hQMj.gQMs.MQWg() and writes the
		/// three arguments as string values. If the key does not exist, OpenSubKey returns null and
		/// nothing is written.
		/// </summary>
		private void KQGI(string iconPath, string displayName, string displayPath)
		{
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(hQMj.gQMs.MQWg(), true);
				bool flag = registryKey != null;
				if (flag)
				{
					registryKey.SetValue(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564610228), iconPath, RegistryValueKind.String);
					registryKey.SetValue(hECL.BECh.EECs(-1478573388 ^ -1478655230), displayName, RegistryValueKind.String);
					registryKey.SetValue(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564610276), displayPath, RegistryValueKind.String);
				}
			}
			catch (Exception ex)
			{
				NQ4T.HcS(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934891508), ex.Message);
			}
		}

		/// <summary>
		/// Queues through IQ6v a UI change that appends to cnHe a ListBoxItem with an icon and blue
		/// text, both tagged with status.
		/// </summary>
		private void QQGk(string status)
		{
			try
			{
				IQ6v(delegate
				{
					ListBoxItem listBoxItem = new ListBoxItem();
					ImageSource imageSource = Main.OQ4Q.FindResource("aremovesizeimage.0.0.2") as ImageSource;
					try
					{
						StackPanel content = new StackPanel
						{
							Margin = new Thickness(20.0, 0.0, 0.0, 0.0),
							Orientation = System.Windows.Controls.Orientation.Horizontal,
							Children = 
							{
								new Image
								{
									Width = 20.0,
									Height = 20.0,
									Source = imageSource,
									Tag = status
								},
								new TextBlock
								{
									Tag = status,
									Foreground = Main.OQ4Q.FindResource("accBlue2") as Brush,
									Style = (Main.OQ4Q.FindResource("ctatextstyle") as Style),
									Text = status
								}
							}
						};
						listBoxItem.Padding = new Thickness(0.0, 0.0, 10.0, 0.0);
						listBoxItem.Content = content;
						Main.OQ4Q.cnHe.Items.Add(listBoxItem);
						// CompareTo(1) > 0 holds when hnHA has two or more items.
						if (Main.OQ4Q.hnHA.Items.Count.CompareTo(1) > 0)
						{
							listBoxItem = new ListBoxItem();
							imageSource = (Main.OQ4Q.FindResource("arightangle") as ImageSource);
							content = new StackPanel
							{
								Margin = new Thickness(5.0, 0.0, 0.0, 0.0),
								Orientation = System.Windows.Controls.Orientation.Horizontal,
								Children = 
								{
									new Image
									{
										Width = 20.0,
										Height = 20.0,
										Source = imageSource,
										Tag = status.ToString()
									}
								}
							};
							listBoxItem.Padding = new Thickness(0.0, 0.0, 10.0, 0.0);
							listBoxItem.Tag = status;
							listBoxItem.Content = content;
						}
					}
					catch (Exception ex)
					{
						// Exceptions raised while building the items are handled here, so the
						// outer catch only covers the call to IQ6v itself.
						NQ4T.ucg("datasourceerror" + ex.Message);
					}
				});
			}
			catch (Exception ex)
			{
				NQ4T.ucg(hECL.BECh.EECs(-1478573388 ^ -1478655760) + ex.Message);
			}
		}

		private void OQGw(object sender, RoutedEventArgs e)
		{
			try
			{
				// Show makes a hidden window visible, and setting Normal brings a minimized one
				// back to its restored size.
				Show();
				base.WindowState = System.Windows.WindowState.Normal;
			}
			catch (Exception ex)
			{
				NQ4T.ucg(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949643227) + ex.Message);
			}
		}

		private void QQGs()
		{
			try
			{
				uQpQ = gQKo.mQKN.kQKD();
				// The baseline is replaced without an alert when it is null or empty, or when the
				// list shrank, so removed startup entries never alert.
				bool flag = JQpV == null || JQpV.Count == 0 || JQpV.Count > uQpQ.Count;
				if (flag)
				{
					JQpV = uQpQ;
				}
				else
				{
					// Equal counts skip the comparison, so swapping one entry for another with the
					// same count raises nothing.
					bool flag2 = JQpV != null && uQpQ != null && JQpV.Count != uQpQ.Count;
					if (flag2)
					{
						for (int i = 0; i < uQpQ.Count; i++)
						{
							gQKo.mQKN.TEDJ entry = (gQKo.mQKN.TEDJ)uQpQ[i];
							bool flag3 = true;
							for (int j = 0; j < JQpV.Count; j++)
							{
								gQKo.mQKN.TEDJ knownEntry = (gQKo.mQKN.TEDJ)JQpV[j];
								bool flag4 = knownEntry.name == entry.name;
								if (flag4)
								{
									flag3 = true;
									break;
								}
								flag3 = false;
							}
							bool flag5 = !flag3;
							if (flag5)
							{
								// These skip only this entry and go on to the next one.
								// JQpV is left unchanged, so the same diff is re-evaluated on the
								// next poll.
								bool flag6 = entry.name == IOR.FOu.xAv || entry.name == IOR.FOu.tAU || entry.name == IOR.FOu.MAf;
								if (flag6)
								{
									continue;
								}
								// Entries whose company EQGJ matches are excluded the same way, by
								// skipping the entry without updating the baseline.
								bool flag7 = EQGJ(entry.company);
								if (flag7)
								{
									continue;
								}
								// Only the first new entry alerts before the baseline is replaced.
								// With a baseline A, B, C and a new list A, B, C, D, E, only D
								// alerts, and E is absorbed into the new baseline.
								dQAI(eTrayNagEvents.StartupAlert, entry.name, true);
								JQpV = uQpQ;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				NQ4T.HcS(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19065040), ex.Message);
			}
		}

		/// <summary>
		/// Visits each registry root from aQ9w.FQYO and opens the same named subkey under it. Each
		/// child key that BQGC accepts and that has a value under the checked name becomes an EEXy
		/// appended to apps. The returned text is never assigned, so the result is always null; the
		/// findings come back only through apps.
		/// </summary>
		private string zQGj(List<EEXy> apps)
		{
			string text = null;
			try
			{
				aQ9w registryRoots = new aQ9w();
				List<aQ9w.wE8r> list = registryRoots.FQYO();
				registryRoots = null;
				string name = hECL.BECh.EECs(2144439853 ^ 2144421711);
				List<aQ9w.wE8r> list2 = list;
				foreach (aQ9w.wE8r root in list2)
				{
					bool flag = root != null;
					if (flag)
					{
						RegistryKey registryKey = root.rE8e();
						bool flag2 = registryKey == null;
						if (!flag2)
						{
							using (RegistryKey registryKey2 = registryKey.OpenSubKey(name))
							{
								bool flag3 = registryKey2 == null;
								if (!flag3)
								{
									string[] subKeyNames = registryKey2.GetSubKeyNames();
									for (int i = 0; i < subKeyNames.Length; i++)
									{
										string name2 = subKeyNames[i];
										bool flag4 = string.IsNullOrEmpty(name2);
										if (!flag4)
										{
											using (RegistryKey registryKey3 = registryKey2.OpenSubKey(name2))
											{
												bool flag5 = registryKey3 == null;
												if (!flag5)
												{
													// The per-key try lets one unreadable entry be
													// logged while the scan goes on with its siblings.
													try
													{
														bool flag6 = BQGC(registryKey3);
														if (flag6)
														{
															bool flag7 = registryKey3.GetValue(hECL.BECh.EECs(419175247 >> 2 ^ 104613365)) != null;
															if (flag7)
															{
																EEXy app = new EEXy();
																app.name = Convert.ToString(registryKey3.GetValue(hECL.BECh.EECs(-1373106295 ^ -1372894033)));
																app.version = Convert.ToString(registryKey3.GetValue(hECL.BECh.EECs(~-840260243 ^ 840309202)));
																app.DEXc(root.qE8K());
																app.EEX1(Convert.ToString(registryKey3.GetValue(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087674246))));
																apps.Add(app);
															}
														}
													}
													catch (Exception ex)
													{
														u1n.l12.b1X(hECL.BECh.EECs(-1542796188 ^ -1542877422) + ex.Message);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				list = null;
			}
			catch (Exception ex2)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810722556) + ex2.Message);
			}
			return text;
		}

		/// <summary>
		/// Accepts a key when its first value is a non-empty string, its second and fourth values
		/// are missing or empty, and its third is missing or converts to 0. If the third is 1, the
		/// key is rejected.
		/// </summary>
		private static bool BQGC(RegistryKey appKey)
		{
			bool result;
			try
			{
				// A direct (string) cast throws when a value has another registry type, such as a
				// DWORD. The catch then returns false, as it also does when Convert.ToInt32 cannot
				// parse the third value.
				string text = (string)appKey.GetValue(hECL.BECh.EECs(1035437447 ^ 1035257505));
				string text2 = (string)appKey.GetValue(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934889908));
				object value = appKey.GetValue(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859734901));
				string text3 = (string)appKey.GetValue(hECL.BECh.EECs(-746689843 ^ -746770865));
				bool flag = !string.IsNullOrEmpty(text) && string.IsNullOrEmpty(text2) && string.IsNullOrEmpty(text3);
				bool flag2;
				if (flag)
				{
					flag2 = value == null || Convert.ToInt32(value) == 0;
				}
				else
				{
					flag2 = false;
				}
				bool flag4 = flag2;
				value = null;
				text3 = null;
				text = null;
				text2 = null;
				result = flag4;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-132609970 ^ -132395802) + ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Runs as DoWork for a background worker, fills mQpd through zQGj, diffs it against the
		/// stored list EQpE, and reports the changes through DQGu.
		/// </summary>
		private void SQGq(object sender, DoWorkEventArgs e)
		{
			try
			{
				IEnumerable<EEXy> removedApps;
				IEnumerable<EEXy> addedApps;
				zQGj(mQpd);
				// On the first run EQpE takes the same list as mQpd, so both sides match and no
				// alerts are raised.
				bool flag = EQpE.Count == 0;
				if (flag)
				{
					EQpE = mQpd;
				}
				// Both lists are re-sorted into new lists by name and then by oEX5().
				mQpd = (from app in mQpd
				orderby app.name, app.oEX5()
				select app).ToList<EEXy>();
				EQpE = (from app in EQpE
				orderby app.name, app.oEX5()
				select app).ToList<EEXy>();
				// The diff compares names only. An entry whose version changed under the same name
				// is neither removed nor added. These queries are lazy and are evaluated again at
				// each Count and foreach.
				removedApps = (from app in EQpE
				where !mQpd.Any((EEXy other) => app.name == other.name)
				select app);
				addedApps = (from app in mQpd
				where !EQpE.Any((EEXy other) => app.name == other.name)
				select app);
				// When there are both removals and additions, added names are matched against the
				// joined name strings. A match with a removed entry that has no version is an
				// Update. Otherwise, a match in the added-with-version names is an Install.
				// Contains works on substrings, so a name that is part of another name also
				// matches.
				bool flag2 = removedApps.Count<EEXy>() > 0;
				if (flag2)
				{
					bool flag3 = addedApps.Count<EEXy>() > 0;
					if (flag3)
					{
						IEnumerable<EEXy> removedWithoutVersion = 
							from app in removedApps
							where string.IsNullOrEmpty(app.version)
							select app;
						IEnumerable<EEXy> removedWithVersion = 
							from app in removedApps
							where !string.IsNullOrEmpty(app.version)
							select app;
						IEnumerable<EEXy> addedWithVersion = 
							from app in addedApps
							where !string.IsNullOrEmpty(app.version)
							select app;
						string text = string.Join(hECL.BECh.EECs(~-2067873774 ^ 2067857987), removedWithoutVersion.Select((EEXy app) => app.name).ToArray<string>());
						string text2 = string.Join(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849132166), addedWithVersion.Select((EEXy app) => app.name).ToArray<string>());
						string text3 = string.Join(hECL.BECh.EECs(421240864 ^ 421240206), removedWithVersion.Select((EEXy app) => app.name).ToArray<string>());
						foreach (EEXy addedApp in addedApps)
						{
							bool flag4 = text.Contains(addedApp.name);
							if (flag4)
							{
								text.Replace(addedApp.name, hECL.BECh.EECs(1240669900 ^ 1240467644));
								DQGu(addedApp.name, addedApp.version, addedApp.oEX5(), eSoftwareEvent.Update, addedApp.YEX6());
							}
							else
							{
								bool flag5 = text2.Contains(addedApp.name);
								if (flag5)
								{
									text2.Replace(addedApp.name, hECL.BECh.EECs(-1478573388 ^ -1478634300));
									DQGu(addedApp.name, addedApp.version, addedApp.oEX5(), eSoftwareEvent.Install, addedApp.YEX6());
								}
							}
						}
						// In this branch only removed entries that have a version are reported as
						// Uninstall.
						foreach (EEXy removedApp in removedApps)
						{
							bool flag6 = text3.Contains(removedApp.name);
							if (flag6)
							{
								text3.Replace(removedApp.name, hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774172823));
								DQGu(removedApp.name, removedApp.version, removedApp.oEX5(), eSoftwareEvent.Uninstall, removedApp.YEX6());
							}
						}
					}
					else
					{
						// With removals and no additions, every removed entry is reported as
						// Uninstall.
						bool flag7 = removedApps.Count<EEXy>() > 0;
						if (flag7)
						{
							foreach (EEXy removedApp in removedApps)
							{
								DQGu(removedApp.name, removedApp.version, removedApp.oEX5(), eSoftwareEvent.Uninstall, removedApp.YEX6());
							}
						}
					}
				}
				else
				{
					bool flag8 = addedApps.Count<EEXy>() > 0;
					if (flag8)
					{
						foreach (EEXy addedApp in addedApps)
						{
							DQGu(addedApp.name, addedApp.version, addedApp.oEX5(), eSoftwareEvent.Install, addedApp.YEX6());
						}
					}
				}
				// The current list becomes the baseline, and mQpd gets a new empty list because
				// zQGj appends to whatever list it is given.
				EQpE = mQpd;
				mQpd = new List<EEXy>();
				removedApps = null;
				addedApps = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(807844602 << 2 ^ -1063670010), this, ex.Message));
			}
		}

		/// <summary>
		/// Lowercases the argument and returns true for four exact matches, four prefixes and one
		/// further exact match. It returns false for null or empty input and on any exception.
		/// </summary>
		private bool EQGJ(string publisher)
		{
			bool result;
			try
			{
				bool flag = !string.IsNullOrEmpty(publisher);
				if (flag)
				{
					publisher = publisher.ToLower();
					bool flag2 = publisher == hECL.BECh.EECs(-746689843 ^ -746770561) || publisher == hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774335831) || publisher == hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114222452) || publisher == hECL.BECh.EECs(-303919300 >> 1 ^ -151925670);
					if (flag2)
					{
						result = true;
					}
					else
					{
						bool flag3 = publisher.StartsWith(hECL.BECh.EECs(-918912688 ^ -918960926)) || publisher.StartsWith(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810802322)) || publisher.StartsWith(hECL.BECh.EECs(-1754425009 >> 4 ^ -109732788)) || publisher.StartsWith(hECL.BECh.EECs(1617951909 ^ 1617917793));
						if (flag3)
						{
							result = true;
						}
						else
						{
							bool flag4 = publisher == hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113749049);
							if (flag4)
							{
								result = true;
							}
							else
							{
								result = false;
							}
						}
					}
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(-2101895058 ^ -2102073780), this, ex.Message));
				result = false;
			}
			return result;
		}

		private void DQGu(string name, string version, string publisher, eSoftwareEvent softwareEvent, string description)
		{
			try
			{
				// The filter is applied to the description argument (YEX6), not to publisher. A
				// match suppresses the alert for all three event kinds.
				bool flag = EQGJ(description);
				if (!flag)
				{
					eSoftwareEvent eSoftwareEvent2 = softwareEvent;
					if (eSoftwareEvent2 != eSoftwareEvent.Update)
					{
						if (eSoftwareEvent2 != eSoftwareEvent.Install)
						{
							if (eSoftwareEvent2 == eSoftwareEvent.Uninstall)
							{
								dQAI(eTrayNagEvents.SoftwareUninstallAlert, string.Format(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976050275), name, version), true);
							}
						}
						else
						{
							dQAI(eTrayNagEvents.SoftwareInstallAlert, string.Format(hECL.BECh.EECs(-1075924626 ^ -1075972328), name, version), true);
						}
					}
					else
					{
						dQAI(eTrayNagEvents.SoftwareUpdateAlert, string.Format(hECL.BECh.EECs(978155497 << 5 ^ 1236122454), name, version), true);
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(-1422680504 ^ -1422862140), this, ex.Message));
			}
		}

		/// <summary>
		/// Starts a scan unless vQ4R.VQQI() has reached hQMj.gQMs.XQg3. It sets the shared flags
		/// and the SCScan action, then runs MQLr through IQ6v.
		/// </summary>
		public void TQGR(bool silent = false)
		{
			try
			{
				bool flag = vQ4R.VQQI() >= hQMj.gQMs.XQg3;
				if (!flag)
				{
					WQ3n = silent;
					this.aQ8w.Start();
					BQ6F.bQ3j = false;
					hQMj.gQMs.qQ09 = false;
					hQMj.gQMs.yQ0Y = false;
					BQ6F.oQ3m = BQ6F.APCAction.SCScan;
					IQ6v(new System.Action(this.MQLr));
					bool flag2 = hQMj.gQMs.qQ09;
					if (flag2)
					{
						bool flag3 = this.BQ8x != null;
						if (flag3)
						{
							this.BQ8x.Text = hQMj.gQMs.JQSr;
						}
						IQ6v(new System.Action(this.wQLK));
					}
					else
					{
						// Resets the counters and scan area, then starts a progress-reporting
						// worker that runs SQZG with the argument 1000 and finishes in WQZZ.
						uBN.mBP mBP = new uBN.mBP();
						mBP.GBg();
						hQMj.gQMs.pQgU = 0L;
						hQMj.gQMs.YQgf = 0L;
						hQMj.gQMs.qQ09 = false;
						BQ6F.XQ3i = 0L;
						this.lQ4D = ScanTypeArea.SC;
						BQ6F.qQ3K = this.eQFV();
						System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
						backgroundWorker.WorkerReportsProgress = true;
						backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SQZG);
						backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WQZZ);
						backgroundWorker.RunWorkerAsync(1000);
					}
				}
			}
			catch (Exception ex)
			{
				this.NQ4T.HcS(hECL.BECh.EECs(1152919668 ^ 1153134230), ex.Message);
			}
		}

		private void GQGv(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// After the is-check the cast cannot give null, so the tab's Name always reaches
				// oQGf with both flags true.
				bool flag = e.Source is TabItem;
				if (flag)
				{
					TabItem tabItem = (TabItem)e.Source;
					bool flag2 = tabItem != null;
					if (flag2)
					{
						string name = tabItem.Name;
						this.oQGf(name, true, true);
					}
				}
			}
			catch (Exception ex)
			{
				this.NQ4T.HcS(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941518931), ex.Message);
			}
		}

		/// <summary>
		/// Clears the Tag of each tab whose vQ4R counter has reached XQg3. If only uQQe() has
		/// reached it, only TbInvalidRegistry is cleared. When all four have reached it,
		/// TbOneClickCare is cleared as well.
		/// </summary>
		private void FQGU(bool resetAll = false)
		{
			try
			{
				bool flag = this.vQ4R.uQQe() >= hQMj.gQMs.XQg3 && this.vQ4R.TQQs() >= hQMj.gQMs.XQg3 && this.vQ4R.VQQI() >= hQMj.gQMs.XQg3 && this.vQ4R.pQQK() >= hQMj.gQMs.XQg3;
				if (flag)
				{
					this.TbOneClickCare.Tag = null;
					this.TbJunkCleaner.Tag = null;
					this.TbTempFiles.Tag = null;
					this.TbInvalidRegistry.Tag = null;
					this.TbRecycleBin.Tag = null;
				}
				else
				{
					bool flag2 = this.vQ4R.uQQe() >= hQMj.gQMs.XQg3;
					if (flag2)
					{
						this.TbInvalidRegistry.Tag = null;
					}
					bool flag3 = this.vQ4R.TQQs() >= hQMj.gQMs.XQg3;
					if (flag3)
					{
						this.TbTempFiles.Tag = null;
					}
					bool flag4 = this.vQ4R.VQQI() >= hQMj.gQMs.XQg3;
					if (flag4)
					{
						this.TbJunkCleaner.Tag = null;
					}
					bool flag5 = this.vQ4R.pQQK() >= hQMj.gQMs.XQg3;
					if (flag5)
					{
						this.TbRecycleBin.Tag = null;
					}
				}
				// resetAll also clears the two protection tabs, which the counter checks above
				// never touch.
				bool flag6 = resetAll;
				if (flag6)
				{
					this.TbOneClickCare.Tag = null;
					this.TbJunkCleaner.Tag = null;
					this.TbTempFiles.Tag = null;
					this.TbInvalidRegistry.Tag = null;
					this.TbRecycleBin.Tag = null;
					this.TbIdentityProtection.Tag = null;
					this.TbMalwareProtection.Tag = null;
				}
			}
			catch (Exception ex)
			{
				this.NQ4T.HcS(hECL.BECh.EECs(-2128544891 ^ -2128364343), ex.Message);
			}
		}
	}
}
