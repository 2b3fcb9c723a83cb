/*
 * Builds and maintains tri-state checkbox trees of scan options. Each static Get...Options method
 * assembles a root, group nodes and leaf nodes whose integer Value identifies an option. It then
 * hands the root to ToRootList, which wraps it in a one-item list and links every child to its
 * parent. Those links let a check change travel upward: setting IsChecked pushes a definite value
 * down to all descendants, then recomputes each ancestor as true, false or null for mixed. Changes
 * to IsChecked and IsValue raise PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DrariVo.ScanOptions
{
	public class ScanOptionNode : INotifyPropertyChanged
	{
		/// <summary>
		/// The setter writes the link directly, with no propagation and no event; InitializeParents
		/// fills the same field for whole trees.
		/// </summary>
		public ScanOptionNode Parent
		{
			get
			{
				return this.parent;
			}
			set
			{
				this.parent = value;
			}
		}

		/// <summary>
		/// Leaf values 1 to 6 are distinct within this tree; groups pass 0, so they carry no option
		/// of their own.
		/// </summary>
		public static List<ScanOptionNode> GetJunkFileOptions()
		{
			ScanOptionNode root = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_STR_SETTINGS_JUNK_FILES"));
			// Only roots get IsInitiallySelected, and it does not touch IsChecked, which starts
			// false on every node.
			root.IsInitiallySelected = true;

			ScanOptionNode backupFiles = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_BACKUP_FILES_OF_PROGRAMS"), 0);
			backupFiles.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_BACKUPFILESOFWINDOWS"), 1));
			backupFiles.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_DOWNLOADEDPROGRAMFILES"), 2));
			root.Children.Add(backupFiles);

			ScanOptionNode historyLists = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_HISTORY_LIST_OF_WINDOWS"), 0);
			historyLists.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_RECENTLYUSEDPROGRAMSDOCUMENTSETTINGS"), 3));
			root.Children.Add(historyLists);

			ScanOptionNode reports = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_REPORTS_TRANSCRIPT_OF_PROGRAMS"), 0);
			reports.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_LOGFILESACTIVITYTRACES"), 4));
			root.Children.Add(reports);

			ScanOptionNode unnecessaryFiles = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_UNNECCESARY_FILES_OF_PROGRAMS"), 0);
			unnecessaryFiles.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_UNNECESSARYFILESDOTNET"), 5));
			unnecessaryFiles.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_UNNECESSARYFILESWPFFONT"), 6));
			root.Children.Add(unnecessaryFiles);

			return ScanOptionNode.ToRootList(root);
		}

		/// <summary>
		/// The search-history leaf label depends on cqVA.pqVB.IsVistaOrLater(); its value stays 13 either
		/// way.
		/// </summary>
		public static List<ScanOptionNode> GetSystemFileOptions()
		{
			string searchHistoryName;
			if (cqVA.pqVB.IsVistaOrLater())
			{
				searchHistoryName = vqdk.IqdW.LoadString("IDS_SEARCHAUTOCOMPLETE");
			}
			else
			{
				searchHistoryName = vqdk.IqdW.LoadString("IDS_FINDANDSEARCHHISTORY");
			}

			ScanOptionNode root = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_STR_SETTINGS_SYSTEM_FILES"));
			root.IsInitiallySelected = true;

			// Groups here use the name-only constructor, which leaves Value and IsValue at 0, the
			// same as the explicit 0 in the other builders.
			ScanOptionNode startMenu = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_START_MENU"));
			startMenu.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_NETWORKPASSWORDS"), 11));
			startMenu.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_OTHEREXPLORERMRUS"), 12));
			startMenu.Children.Add(new ScanOptionNode(searchHistoryName, 13));
			startMenu.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_TASKBARJUMPLIST"), 14));
			root.Children.Add(startMenu);

			ScanOptionNode system = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_SYSTEM"));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_CHKDSKFILEFRAGMENTS"), 15));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_CLIPBOARD"), 16));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_DESKTOPSHORTCUTS"), 17));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_DNSCACHE"), 18));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_MEMORYDUMPS"), 19));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_STARTMENUSHORTCUTS"), 20));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_WINDOWSERRORREPORTING"), 21));
			system.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_WINDOWSLOGFILES"), 22));
			root.Children.Add(system);

			return ScanOptionNode.ToRootList(root);
		}

		public static List<ScanOptionNode> GetTemporaryFileOptions()
		{
			ScanOptionNode root = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_WINDOW_TEMPORARY_FILES"));
			root.IsInitiallySelected = true;
			root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_TEMPORARYFILES"), 7));
			root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_REPORTANDLOGFILES"), 8));
			root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_THUMBNAILCACHE"), 9));
			root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_OLDPREFETCHDATA"), 10));
			// The three browser leaves are added only when cqVA.pqVB.tqDy is true; they are listed
			// as 24, 23, 25, so display order is not numeric order.
			if (cqVA.pqVB.tqDy)
			{
				root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Mozilla_Firefox_Traces"), 24));
				root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Internet_Explorer_Traces"), 23));
				root.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Google_Chrome_Traces"), 25));
			}
			return ScanOptionNode.ToRootList(root);
		}

		/// <summary>
		/// Each leaf value here is a distinct power of two from 1 to 8192, so no two leaves share a
		/// bit.
		/// </summary>
		public static List<ScanOptionNode> GetRegistryOptions()
		{
			ScanOptionNode root = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_STR_SETTINGS_REGISTRYCLEANER"));
			root.IsInitiallySelected = true;

			ScanOptionNode systemIssues = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_SystemRelatedIssues"), 0);
			systemIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_ApplicationPath"), 2));
			systemIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Fonts"), 8));
			systemIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_HelpFile"), 16));
			systemIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_SharedFiles"), 64));
			systemIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_DeepScan"), 4096));
			root.Children.Add(systemIssues);

			ScanOptionNode userIssues = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_UserRelatedissues"), 0);
			userIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_HistoryLists"), 32));
			userIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Shortcuts"), 128));
			userIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Sounds"), 512));
			userIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_CurrentUser"), 8192));
			root.Children.Add(userIssues);

			ScanOptionNode comIssues = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Com_And_Activex_Issues"), 0);
			comIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_ActiveXandCom"), 1));
			comIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_FileTypes"), 4));
			root.Children.Add(comIssues);

			ScanOptionNode startupIssues = new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Startup_and_Unistall"), 0);
			// The IDS_START_MENU label also names a group in the system-file tree, but here it is
			// a leaf with value 1024.
			startupIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_START_MENU"), 1024));
			startupIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_StartupPrograms"), 2048));
			startupIssues.Children.Add(new ScanOptionNode(vqdk.IqdW.LoadString("IDS_Reg_Add_RemovePrograms"), 256));
			root.Children.Add(startupIssues);

			return ScanOptionNode.ToRootList(root);
		}

		private ScanOptionNode(string name)
		{
			// Set through the field rather than the property, so construction raises no event and
			// runs no propagation; left alone, the nullable would start as null, meaning
			// indeterminate.
			this.isChecked = new bool?(false);
			this.Name = name;
			this.IsValue = 0;
			this.Children = new List<ScanOptionNode>();
		}

		private ScanOptionNode(string name, int value)
		{
			this.isChecked = new bool?(false);
			this.Name = name;
			this.Value = value;
			this.IsValue = value;
			this.Children = new List<ScanOptionNode>();
		}

		private ScanOptionNode(string name, int value, bool isChecked)
		{
			this.isChecked = new bool?(false);
			this.Name = name;
			this.Value = value;
			this.IsChecked = new bool?(isChecked);
			this.IsValue = value;
			this.Children = new List<ScanOptionNode>();
		}

		/// <summary>
		/// Recurses depth first so grandchildren are linked too; a node added after this runs keeps
		/// a null parent and never updates its ancestors.
		/// </summary>
		private void InitializeParents()
		{
			foreach (ScanOptionNode child in this.Children)
			{
				child.parent = this;
				child.InitializeParents();
			}
		}

		public List<ScanOptionNode> Children { get; set; }

		public bool IsInitiallySelected { get; private set; }

		public string Name { get; private set; }

		public int Value { get; set; }

		/// <summary>
		/// Starts equal to Value, but unlike Value it notifies listeners when set.
		/// </summary>
		public int IsValue
		{
			get
			{
				return this.isValue;
			}
			set
			{
				this.isValue = value;
				this.OnPropertyChanged("IsValue");
			}
		}

		/// <summary>
		/// Must run after the whole tree is built, because parent links are set only here.
		/// </summary>
		public static List<ScanOptionNode> ToRootList(ScanOptionNode root)
		{
			List<ScanOptionNode> list = new List<ScanOptionNode>();
			list.Add(root);
			root.InitializeParents();
			return list;
		}

		public bool? IsChecked
		{
			get
			{
				return this.isChecked;
			}
			set
			{
				this.SetIsChecked(value, true, true);
			}
		}

		/// <summary>
		/// Comparing with the stored value first is what ends recursion: when an ancestor's
		/// recomputed state is unchanged, the upward walk stops there.
		/// </summary>
		private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
		{
			if (value == this.isChecked)
			{
				return;
			}
			this.isChecked = value;
			// A null (mixed) state is never pushed down, so children keep their own values.
			if (updateChildren && this.isChecked.HasValue)
			{
				// Children are told not to update their parent; otherwise every child would make
				// the parent re-verify during one sweep. The node that started the change verifies
				// its parent once, afterwards.
				this.Children.ForEach(child => child.SetIsChecked(this.isChecked, true, false));
			}
			if (updateParent && this.parent != null)
			{
				// Example: a group with two unchecked leaves; checking the first gives the group
				// children [true, false], so the group becomes null and its own parent
				// re-verifies. Checking the second leaf as well gives [true, true], and the group
				// becomes true.
				this.parent.VerifyCheckState();
			}
			// Raised after children and ancestors are already updated, so handlers see the tree in
			// its final state.
			this.OnPropertyChanged("IsChecked");
		}

		private void VerifyCheckState()
		{
			// With no children the loop never runs and the state stays null.
			bool? state = null;
			for (int index = 0; index < this.Children.Count; index++)
			{
				bool? current = this.Children[index].IsChecked;
				if (index == 0)
				{
					state = current;
				}
				else if (state != current)
				{
					state = null;
					break;
				}
			}
			// updateChildren is false so the recomputed state does not overwrite the children it
			// was derived from; updateParent is true so the check cascades up to the root.
			this.SetIsChecked(state, false, true);
		}

		private void OnPropertyChanged(string propertyName)
		{
			// Copied to a local so that a handler removed between the null check and the call
			// cannot cause a null invocation.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private ScanOptionNode parent;

		private int isValue;

		private bool? isChecked;
	}
}
