/*
 * Builds a fixed list of selectable interface languages and picks the active one into the static
 * Current. Each list item is itself a LanguageEntry holding a culture code, display strings, a
 * flag image and an enum identifier. Initialize drives the order: AddLanguages fills Entries,
 * LoadSettings reads a culture code and an index from a per-user registry key, and SaveSettings
 * writes them back to the per-user and machine-wide keys. The saved culture code, or LanguageId
 * when that code is empty, then selects Current from Entries. Registry key and value names and all
 * text come from numbered AppStrings.StringTable lookups, with load and selection errors shown
 * through Notifier.ShowError and save errors written through Logger.Write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Drawing;
using Microsoft.Win32;

namespace Languages
{
	/// <summary>
	/// Serves both as one language row and, on the instance Initialize is called on, as the
	/// container of all rows through Entries and the holder of the loaded settings.
	/// </summary>
	public class LanguageEntry
	{
		public string CultureCode
		{
			get
			{
				return this.cultureCode;
			}
			set
			{
				this.cultureCode = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return this.displayName;
			}
			set
			{
				this.displayName = value;
			}
		}

		public string NativeName
		{
			get
			{
				return this.nativeName;
			}
			set
			{
				this.nativeName = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string Group
		{
			get
			{
				return this.group;
			}
			set
			{
				this.group = value;
			}
		}

		public int Rank
		{
			get
			{
				return this.rank;
			}
			set
			{
				this.rank = value;
			}
		}

		public int UsageCount
		{
			get
			{
				return this.usageCount;
			}
			set
			{
				this.usageCount = value;
			}
		}

		public LanguageEntry.LanguageIdentifier Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				this.isSelected = value;
			}
		}

		public Image FlagImage
		{
			get
			{
				return this.flagImage;
			}
			set
			{
				this.flagImage = value;
			}
		}

		public string Tooltip
		{
			get
			{
				return this.tooltip;
			}
			set
			{
				this.tooltip = value;
			}
		}

		public int DisplayOrder
		{
			get
			{
				return this.displayOrder;
			}
			set
			{
				this.displayOrder = value;
			}
		}

		/// <summary>
		/// Filled by AddLanguages in a fixed order with English first, which is the order First
		/// scans in Initialize; entries built by the constructors each get their own empty list.
		/// </summary>
		public List<LanguageEntry> Entries
		{
			get
			{
				List<LanguageEntry> result = this.entries;
				return result;
			}
			set
			{
				this.entries = value;
			}
		}

		/// <summary>
		/// Static, so one selection is shared by every instance; Initialize sets it to an element
		/// of the calling instance's Entries.
		/// </summary>
		public static LanguageEntry Current
		{
			get
			{
				return LanguageEntry.current;
			}
			set
			{
				LanguageEntry.current = value;
			}
		}

		/// <summary>
		/// Culture code read from or written to the registry; after LoadSettings it holds either
		/// the stored string or the default culture code.
		/// </summary>
		public string SavedCulture
		{
			get
			{
				return this.savedCulture;
			}
			set
			{
				this.savedCulture = value;
			}
		}

		/// <summary>
		/// Stored as a DWord by SaveSettings; only read and written here, not used to pick Current.
		/// </summary>
		public int SavedIndex
		{
			get
			{
				return this.savedIndex;
			}
			set
			{
				this.savedIndex = value;
			}
		}

		/// <summary>
		/// Numeric value of a LanguageIdentifier member, consulted only when SavedCulture is empty.
		/// </summary>
		public int LanguageId
		{
			get
			{
				return this.languageId;
			}
			set
			{
				this.languageId = value;
			}
		}

		/// <summary>
		/// Leaves every field at its default; Initialize is expected on this instance to fill
		/// Entries and choose Current.
		/// </summary>
		public LanguageEntry()
		{
			this.entries = new List<LanguageEntry>();
		}

		public LanguageEntry(string cultureCode, string displayName, string nativeName, string name, string group, int rank, LanguageEntry.LanguageIdentifier language, Image flagImage, string tooltip, int displayOrder)
		{
			this.entries = new List<LanguageEntry>();
			this.CultureCode = cultureCode;
			this.DisplayName = displayName;
			this.NativeName = nativeName;
			this.Name = name;
			this.Group = group;
			this.Rank = rank;
			this.Language = language;
			this.FlagImage = flagImage;
			this.Tooltip = tooltip;
			this.DisplayOrder = displayOrder;
		}

		/// <summary>
		/// Same as the ten-argument form minus displayOrder, so DisplayOrder stays 0; AddLanguages
		/// uses this form for every entry.
		/// </summary>
		public LanguageEntry(string cultureCode, string displayName, string nativeName, string name, string group, int rank, LanguageEntry.LanguageIdentifier language, Image flagImage, string tooltip)
		{
			this.entries = new List<LanguageEntry>();
			this.CultureCode = cultureCode;
			this.DisplayName = displayName;
			this.NativeName = nativeName;
			this.Name = name;
			this.Group = group;
			this.Rank = rank;
			this.Language = language;
			this.FlagImage = flagImage;
			this.Tooltip = tooltip;
		}

		public void LoadSettings()
		{
			// Default culture code, the same lookup AddLanguages passes as the Lang_English
			// entry's culture code; it survives when the registry key is absent.
			string text = AppStrings.StringTable.Get(109332);
			int value = 0;
			try
			{
				// Opened read-only; OpenSubKey returns null when the key does not exist, leaving
				// the defaults in place.
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(PathProvider.GetRegistryRoot() + AppStrings.StringTable.Get(149774), false);
				if (registryKey != null)
				{
					// A missing value yields string.Empty, which SaveSettings later replaces with
					// the default culture code.
					text = Convert.ToString(registryKey.GetValue(AppStrings.StringTable.Get(149914), string.Empty));
					// Convert.ToInt32 accepts a DWord or a numeric string such as "7"; a
					// non-numeric string throws FormatException, which the catch below reports
					// before either property is assigned in this block.
					value = Convert.ToInt32(registryKey.GetValue(AppStrings.StringTable.Get(149934), 0));
					this.SavedIndex = value;
					this.SavedCulture = text;
				}
			}
			catch (Exception ex)
			{
				Notifier.ShowError(string.Format(AppStrings.StringTable.Get(274120), AppStrings.StringTable.Get(274232), ex.Message));
			}
			// Second pass over the same key: the values are re-read only when a marker value name
			// is present, but the assignments after the check run whenever no exception occurs, so
			// an absent key ends with SavedCulture at the default and SavedIndex at 0.
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(PathProvider.GetRegistryRoot() + AppStrings.StringTable.Get(149774), false);
				if (registryKey != null)
				{
					// Only the registry name is lowercased; the looked-up string is compared as
					// is. FirstOrDefault returns null when nothing matches, so the branch is
					// skipped.
					if (!string.IsNullOrEmpty(registryKey.GetValueNames().FirstOrDefault((string x) => x.ToLower() == AppStrings.StringTable.Get(297394))))
					{
						text = Convert.ToString(registryKey.GetValue(AppStrings.StringTable.Get(149914), string.Empty));
						value = Convert.ToInt32(registryKey.GetValue(AppStrings.StringTable.Get(149934), 0));
					}
				}
				this.SavedIndex = value;
				this.SavedCulture = text;
			}
			catch (Exception ex2)
			{
				Notifier.ShowError(string.Format(AppStrings.StringTable.Get(149950), AppStrings.StringTable.Get(274232), ex2.Message));
			}
		}

		public void SaveSettings()
		{
			try
			{
				try
				{
					// Guarantees a non-empty culture code is written, and Initialize then sees
					// this replaced value as well.
					if (string.IsNullOrEmpty(this.SavedCulture))
					{
						this.SavedCulture = AppStrings.StringTable.Get(109332);
					}
					// Opened writable; when the key does not exist it is created instead, so the
					// values are always attempted.
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(RegistryPaths.GetRegistryRoot() + AppStrings.StringTable.Get(149774), true);
					if (registryKey == null)
					{
						registryKey = Registry.CurrentUser.CreateSubKey(RegistryPaths.GetRegistryRoot() + AppStrings.StringTable.Get(149774));
					}
					if (registryKey != null)
					{
						registryKey.SetValue(AppStrings.StringTable.Get(149914), this.SavedCulture, RegistryValueKind.String);
						registryKey.SetValue(AppStrings.StringTable.Get(149934), this.SavedIndex, RegistryValueKind.DWord);
					}
					// Same write under HKEY_LOCAL_MACHINE; being in the same try, an exception
					// from the per-user write skips this part, while an exception here leaves the
					// per-user values already written.
					registryKey = Registry.LocalMachine.OpenSubKey(RegistryPaths.GetRegistryRoot() + AppStrings.StringTable.Get(149774), true);
					if (registryKey == null)
					{
						registryKey = Registry.LocalMachine.CreateSubKey(RegistryPaths.GetRegistryRoot() + AppStrings.StringTable.Get(149774));
					}
					if (registryKey != null)
					{
						registryKey.SetValue(AppStrings.StringTable.Get(149914), this.SavedCulture, RegistryValueKind.String);
						registryKey.SetValue(AppStrings.StringTable.Get(149934), this.SavedIndex, RegistryValueKind.DWord);
					}
				}
				catch (Exception ex)
				{
					Logger.Write(string.Format(AppStrings.StringTable.Get(150032), this, ex.Message));
				}
				// Rewrites the per-user values only when the marker value name exists; unlike the
				// block above, it never creates the key.
				try
				{
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(RegistryPaths.GetRegistryRoot() + AppStrings.StringTable.Get(149774), true);
					if (registryKey != null)
					{
						if (!string.IsNullOrEmpty(registryKey.GetValueNames().FirstOrDefault((string x) => x.ToLower() == AppStrings.StringTable.Get(297394))))
						{
							registryKey.SetValue(AppStrings.StringTable.Get(149914), this.SavedCulture, RegistryValueKind.String);
							registryKey.SetValue(AppStrings.StringTable.Get(149934), this.SavedIndex, RegistryValueKind.DWord);
						}
					}
				}
				catch (Exception ex2)
				{
					Logger.Write(string.Format(AppStrings.StringTable.Get(150140), this, ex2.Message));
				}
			}
			catch (Exception ex3)
			{
				Logger.Write(string.Format(AppStrings.StringTable.Get(150246), this, ex3.Message));
			}
		}

		public void Initialize()
		{
			try
			{
				// Order matters: Entries must be filled before selection, and LoadSettings must
				// run before SaveSettings so the stored values, not the empty defaults, are
				// written back. Calling Initialize twice appends a second set of entries; First
				// still returns the earliest match.
				this.AddLanguages();
				this.LoadSettings();
				this.SaveSettings();
				// SaveSettings has already replaced an empty SavedCulture with the default culture
				// code, so this branch runs only if that default itself is null or empty.
				if (string.IsNullOrEmpty(this.SavedCulture))
				{
					// First throws InvalidOperationException when no entry matches; the catch
					// below reports it and Current keeps its previous value.
					LanguageEntry.Current = this.Entries.Where(new Func<LanguageEntry, bool>(this.MatchesLanguageId)).First<LanguageEntry>();
				}
				else
				{
					// Matching ignores case, so a saved code that differs from an entry's
					// CultureCode only in letter case still selects that entry.
					LanguageEntry.Current = this.Entries.Where(new Func<LanguageEntry, bool>(this.MatchesSavedCulture)).First<LanguageEntry>();
				}
			}
			catch (Exception ex)
			{
				Notifier.ShowError(string.Format(AppStrings.StringTable.Get(274270), AppStrings.StringTable.Get(274232), ex.Message));
			}
		}

		/// <summary>
		/// Adds thirteen entries, all sharing one group lookup; if a lookup or flag resource
		/// throws, the entries added before it remain in the list.
		/// </summary>
		private void AddLanguages()
		{
			try
			{
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(109332), AppStrings.StringTable.Get(274348), AppStrings.StringTable.Get(274366), AppStrings.StringTable.Get(274390), AppStrings.StringTable.Get(274408), 12, LanguageEntry.LanguageIdentifier.Lang_English, WelteRo.Properties.Resources.english_flag, AppStrings.StringTable.Get(274422)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201688), AppStrings.StringTable.Get(274458), AppStrings.StringTable.Get(274490), AppStrings.StringTable.Get(274514), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Danish, WelteRo.Properties.Resources.danish_flag, AppStrings.StringTable.Get(274530)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201704), AppStrings.StringTable.Get(274564), AppStrings.StringTable.Get(274604), AppStrings.StringTable.Get(274628), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Dutch__Standard_, WelteRo.Properties.Resources.dutch_flag, AppStrings.StringTable.Get(274642)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201680), AppStrings.StringTable.Get(274674), AppStrings.StringTable.Get(274712), AppStrings.StringTable.Get(274736), AppStrings.StringTable.Get(274408), 10, LanguageEntry.LanguageIdentifier.Lang_French__Standard_, WelteRo.Properties.Resources.french_flag, AppStrings.StringTable.Get(274752)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201696), AppStrings.StringTable.Get(274786), AppStrings.StringTable.Get(274822), AppStrings.StringTable.Get(274846), AppStrings.StringTable.Get(274408), 10, LanguageEntry.LanguageIdentifier.Lang_German__Standard_, WelteRo.Properties.Resources.german_flag, AppStrings.StringTable.Get(274862)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201712), AppStrings.StringTable.Get(274896), AppStrings.StringTable.Get(274936), AppStrings.StringTable.Get(274960), AppStrings.StringTable.Get(274408), 10, LanguageEntry.LanguageIdentifier.Lang_Italian__Standard_, WelteRo.Properties.Resources.italian_flag, AppStrings.StringTable.Get(274978)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201664), AppStrings.StringTable.Get(275014), AppStrings.StringTable.Get(275046), AppStrings.StringTable.Get(275070), AppStrings.StringTable.Get(274408), 12, LanguageEntry.LanguageIdentifier.Lang_Japanese, WelteRo.Properties.Resources.japanese_flag, AppStrings.StringTable.Get(275090)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201720), AppStrings.StringTable.Get(275128), AppStrings.StringTable.Get(275166), AppStrings.StringTable.Get(275190), AppStrings.StringTable.Get(274408), 10, LanguageEntry.LanguageIdentifier.Lang_Norwegian__Nynorsk_, WelteRo.Properties.Resources.norwegian_flag, AppStrings.StringTable.Get(275212)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(175752), AppStrings.StringTable.Get(275252), AppStrings.StringTable.Get(275322), AppStrings.StringTable.Get(275352), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Portuguese__Brazil_, WelteRo.Properties.Resources.portuguese_flag, AppStrings.StringTable.Get(275376)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201728), AppStrings.StringTable.Get(275418), AppStrings.StringTable.Get(275456), AppStrings.StringTable.Get(275480), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Spanish__Spain_, WelteRo.Properties.Resources.spanish_flag, AppStrings.StringTable.Get(275498)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(206510), AppStrings.StringTable.Get(275534), AppStrings.StringTable.Get(275572), AppStrings.StringTable.Get(275596), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Swedish, WelteRo.Properties.Resources.swedish_flag, AppStrings.StringTable.Get(275614)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201736), AppStrings.StringTable.Get(275650), AppStrings.StringTable.Get(275684), AppStrings.StringTable.Get(275708), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Finnish, WelteRo.Properties.Resources.finnish_flag, AppStrings.StringTable.Get(275726)));
				this.Entries.Add(new LanguageEntry(AppStrings.StringTable.Get(201672), AppStrings.StringTable.Get(275762), AppStrings.StringTable.Get(275800), AppStrings.StringTable.Get(275824), AppStrings.StringTable.Get(274408), 11, LanguageEntry.LanguageIdentifier.Lang_Russian, WelteRo.Properties.Resources.russian_flag, AppStrings.StringTable.Get(275842)));
			}
			catch (Exception ex)
			{
				Notifier.ShowError(string.Format(AppStrings.StringTable.Get(274270), AppStrings.StringTable.Get(274232), ex.Message));
			}
		}

		/// <summary>
		/// Turns LanguageId into text and parses it back as the enum, e.g. 33 becomes "33" and then
		/// Lang_English. A number with no member, such as 0, parses without error but matches no
		/// entry.
		/// </summary>
		private bool MatchesLanguageId(LanguageEntry entry)
		{
			LanguageEntry.LanguageIdentifier languageIdentifier = entry.Language;
			Type enumType = typeof(LanguageEntry.LanguageIdentifier);
			int num = this.LanguageId;
			return languageIdentifier == (LanguageEntry.LanguageIdentifier)Enum.Parse(enumType, num.ToString());
		}

		/// <summary>
		/// Both CultureCode and SavedCulture must be non-null here, since ToLower on null throws
		/// NullReferenceException, which Initialize catches.
		/// </summary>
		private bool MatchesSavedCulture(LanguageEntry entry)
		{
			return entry.CultureCode.ToLower() == this.SavedCulture.ToLower();
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string cultureCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string displayName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string nativeName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string group;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int rank;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int usageCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LanguageEntry.LanguageIdentifier language;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isSelected;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Image flagImage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string tooltip;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int displayOrder;

		/// <summary>
		/// Owned by this instance; only the instance Initialize runs on fills it.
		/// </summary>
		private List<LanguageEntry> entries;

		/// <summary>
		/// Backing field for Current, shared across all instances.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static LanguageEntry current;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string savedCulture;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int savedIndex;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int languageId;

		/// <summary>
		/// Enum containing all available languages in this program in CultureInfo format (eg. Lang_English = "en")
		/// </summary>
		public enum LanguageIdentifier
		{
			/// <summary>
			/// Values start at 1 and each later member is one higher, so Lang_English is 33 and
			/// Lang_Zulu is 124; inserting or reordering members changes what a stored LanguageId
			/// resolves to. The Description codes are not unique: en, ko, no and sr each appear
			/// twice.
			/// </summary>
			[Description("af")]
			Lang_Afrikaans = 1,
			[Description("sq")]
			Lang_Albanian,
			[Description("ar-ae")]
			Lang_Arabic__U_A_E__,
			[Description("ar-bh")]
			Lang_Arabic__Bahrain_,
			[Description("ar-dz")]
			Lang_Arabic__Algeria_,
			[Description("ar-eg")]
			Lang_Arabic__Egypt_,
			[Description("ar-iq")]
			Lang_Arabic__Iraq_,
			[Description("ar-jo")]
			Lang_Arabic__Jordan_,
			[Description("ar-kw")]
			Lang_Arabic__Kuwait_,
			[Description("ar-lb")]
			Lang_Arabic__Lebanon_,
			[Description("ar-ly")]
			Lang_Arabic__Libya_,
			[Description("ar-ma")]
			Lang_Arabic__Morocco_,
			[Description("ar-om")]
			Lang_Arabic__Oman_,
			[Description("ar-qa")]
			Lang_Arabic__Qatar_,
			[Description("ar-sa")]
			Lang_Arabic__Saudi_Arabia_,
			[Description("ar-sy")]
			Lang_Arabic__Syria_,
			[Description("ar-tn")]
			Lang_Arabic__Tunisia_,
			[Description("ar-ye")]
			Lang_Arabic__Yemen_,
			[Description("eu")]
			Lang_Basque,
			[Description("be")]
			Lang_Belarusian,
			[Description("bg")]
			Lang_Bulgarian,
			[Description("ca")]
			Lang_Catalan,
			[Description("zh-cn")]
			Lang_Chinese__PRC_,
			[Description("zh-hk")]
			Lang_Chinese__Hong_Kong_SAR_,
			[Description("zh-sg")]
			Lang_Chinese__Singapore_,
			[Description("zh-tw")]
			Lang_Chinese__Taiwan_,
			[Description("hr")]
			Lang_Croatian,
			[Description("cs")]
			Lang_Czech,
			[Description("da")]
			Lang_Danish,
			[Description("nl")]
			Lang_Dutch__Standard_,
			[Description("nl-be")]
			Lang_Dutch__Belgium_,
			[Description("en")]
			Lang_English__Caribbean_,
			/// <summary>
			/// Value 33, the member AddLanguages assigns to the first entry;
			/// Lang_English__Caribbean_ just above it, value 32, carries the same en code.
			/// </summary>
			[Description("en")]
			Lang_English,
			[Description("en-au")]
			Lang_English__Australia_,
			[Description("en-bz")]
			Lang_English__Belize_,
			[Description("en-ca")]
			Lang_English__Canada_,
			[Description("en-gb")]
			Lang_English__United_Kingdom_,
			[Description("en-ie")]
			Lang_English__Ireland_,
			[Description("en-jm")]
			Lang_English__Jamaica_,
			[Description("en-nz")]
			Lang_English__New_Zealand_,
			[Description("en-tt")]
			Lang_English__Trinidad_,
			[Description("en-us")]
			Lang_English__United_States_,
			[Description("en-za")]
			Lang_English__South_Africa_,
			[Description("et")]
			Lang_Estonian,
			[Description("fo")]
			Lang_Faeroese,
			[Description("fa")]
			Lang_Farsi,
			[Description("fi")]
			Lang_Finnish,
			[Description("fr")]
			Lang_French__Standard_,
			[Description("fr-be")]
			Lang_French__Belgium_,
			[Description("fr-ca")]
			Lang_French__Canada_,
			[Description("fr-ch")]
			Lang_French__Switzerland_,
			[Description("fr-lu")]
			Lang_French__Luxembourg_,
			[Description("gd")]
			Lang_Gaelic__Scotland_,
			[Description("de")]
			Lang_German__Standard_,
			[Description("de-at")]
			Lang_German__Austria_,
			[Description("de-ch")]
			Lang_German__Switzerland_,
			[Description("de-li")]
			Lang_German__Liechtenstein_,
			[Description("de-lu")]
			Lang_German__Luxembourg_,
			[Description("el")]
			Lang_Greek,
			[Description("he")]
			Lang_Hebrew,
			[Description("hi")]
			Lang_Hindi,
			[Description("hu")]
			Lang_Hungarian,
			[Description("is")]
			Lang_Icelandic,
			[Description("id")]
			Lang_Indonesian,
			[Description("ga")]
			Lang_Irish,
			[Description("it")]
			Lang_Italian__Standard_,
			[Description("it-ch")]
			Lang_Italian__Switzerland_,
			[Description("ja")]
			Lang_Japanese,
			[Description("ko")]
			Lang_Korean,
			[Description("ko")]
			Lang_Korean__Johab_,
			[Description("lv")]
			Lang_Latvian,
			[Description("lt")]
			Lang_Lithuanian,
			[Description("mk")]
			Lang_Macedonian__FYROM_,
			[Description("ms")]
			Lang_Malaysian,
			[Description("mt")]
			Lang_Maltese,
			/// <summary>
			/// AddLanguages uses this Nynorsk member for its Norwegian entry;
			/// Lang_Norwegian__Bokmal_ below shares the no code.
			/// </summary>
			[Description("no")]
			Lang_Norwegian__Nynorsk_,
			[Description("no")]
			Lang_Norwegian__Bokmal_,
			[Description("pl")]
			Lang_Polish,
			[Description("pt")]
			Lang_Portuguese__Portugal_,
			[Description("ptbr")]
			Lang_Portuguese__Brazil_,
			[Description("rm")]
			Lang_Rhaeto_Romanic,
			[Description("ro")]
			Lang_Romanian,
			[Description("ro-mo")]
			Lang_Romanian__Republic_of_Moldova_,
			[Description("ru")]
			Lang_Russian,
			[Description("ru-mo")]
			Lang_Russian__Republic_of_Moldova_,
			[Description("sz")]
			Lang_Sami__Lappish_,
			[Description("sr")]
			Lang_Serbian__Cyrillic_,
			[Description("sr")]
			Lang_Serbian__Latin_,
			[Description("sk")]
			Lang_Slovak,
			[Description("sl")]
			Lang_Slovenian,
			[Description("sb")]
			Lang_Sorbian,
			[Description("es")]
			Lang_Spanish__Spain_,
			[Description("es-ar")]
			Lang_Spanish__Argentina_,
			[Description("es-bo")]
			Lang_Spanish__Bolivia_,
			[Description("es-cl")]
			Lang_Spanish__Chile_,
			[Description("es-co")]
			Lang_Spanish__Colombia_,
			[Description("es-cr")]
			Lang_Spanish__Costa_Rica_,
			[Description("es-do")]
			Lang_Spanish__Dominican_Republic_,
			[Description("es-ec")]
			Lang_Spanish__Ecuador_,
			[Description("es-gt")]
			Lang_Spanish__Guatemala_,
			[Description("es-hn")]
			Lang_Spanish__Honduras_,
			[Description("es-mx")]
			Lang_Spanish__Mexico_,
			[Description("es-ni")]
			Lang_Spanish__Nicaragua_,
			[Description("es-pa")]
			Lang_Spanish__Panama_,
			[Description("es-pe")]
			Lang_Spanish__Peru_,
			[Description("es-pr")]
			Lang_Spanish__Puerto_Rico_,
			[Description("es-py")]
			Lang_Spanish__Paraguay_,
			[Description("es-sv")]
			Lang_Spanish__El_Salvador_,
			[Description("es-uy")]
			Lang_Spanish__Uruguay_,
			[Description("es-ve")]
			Lang_Spanish__Venezuela_,
			[Description("sx")]
			Lang_Sutu,
			[Description("sv")]
			Lang_Swedish,
			[Description("sv-fi")]
			Lang_Swedish__Finland_,
			[Description("th")]
			Lang_Thai,
			[Description("ts")]
			Lang_Tsonga,
			[Description("tn")]
			Lang_Tswana,
			[Description("tr")]
			Lang_Turkish,
			[Description("uk")]
			Lang_Ukrainian,
			[Description("ur")]
			Lang_Urdu,
			[Description("ve")]
			Lang_Venda,
			[Description("vi")]
			Lang_Vietnamese,
			[Description("xh")]
			Lang_Xhosa,
			[Description("ji")]
			Lang_Yiddish,
			/// <summary>
			/// Last member, value 124; a member appended after it takes 125 without shifting any
			/// earlier number.
			/// </summary>
			[Description("zu")]
			Lang_Zulu
		}
	}
}
