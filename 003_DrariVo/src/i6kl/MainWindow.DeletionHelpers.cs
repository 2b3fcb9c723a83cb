using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Shell32;

namespace i6kl
{
	// The deletion helpers and result-list helpers that MainWindow's cleaning code calls and no piece
	// declares, written from their callers.
	public partial class MainWindow
	{
		/// <summary>
		/// Whether a scanned temp file may be deleted. Every path is allowed, as in the other
		/// versions' counterparts of this check.
		/// </summary>
		private bool CanDeleteTempFile(string path)
		{
			return true;
		}

		/// <summary>
		/// Whether a scanned Windows item may be deleted. Every path is allowed, as in the other
		/// versions' counterparts of this check.
		/// </summary>
		private bool CanDeleteWindowsItem(string path)
		{
			return true;
		}

		/// <summary>Deletes the scanned junk files of every category; what stays is kept in V6jN.</summary>
		private void DeleteAllJunkFiles()
		{
			DeleteJunkFiles(null);
		}

		/// <summary>Deletes the scanned junk files of one category; what stays is kept in V6jN.</summary>
		private void DeleteCategoryJunkFiles(string cat)
		{
			DeleteJunkFiles(cat);
		}

		private void DeleteJunkFiles(string cat)
		{
			try
			{
				Dictionary<string, List<FileInfo>> categoryWiseScanFiles = new CleanerStore.SystemCleanerStore().GetJunkFilesFromBackup(cat == null);
				// V6jN is a copy, so a category's entry can be replaced while the original is
				// enumerated; categories not reached keep all their files.
				V6jN = new Dictionary<string, List<FileInfo>>(categoryWiseScanFiles);
				string winPath = mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM);
				foreach (KeyValuePair<string, List<FileInfo>> categoryScans in categoryWiseScanFiles)
				{
					if (cqVA.pqVB.xqWJ) { break; }
					if ((cat != null && categoryScans.Key != cat) || categoryScans.Value == null) { continue; }
					// DeleteFileSystemCleanTemp adds each file it removed to deletedFiles.
					deletedFiles = new List<FileInfo>();
					foreach (FileInfo file in categoryScans.Value)
					{
						if (cqVA.pqVB.xqWJ) { break; }
						if (file != null)
						{
							DeleteFileSystemCleanTemp(file, winPath);
						}
					}
					V6jN[categoryScans.Key] = categoryScans.Value.Except(deletedFiles).ToList();
				}
				d6j6 = true;
			}
			catch (Exception ex)
			{
				U62d.wV9("deleteAllItemsSystemCleanerJunk()", ex.Message);
			}
		}

		/// <summary>
		/// Deletes the recycle-bin entry whose original location and name (detail columns 1 and 0)
		/// make the path name, as the bin's "$I" record gives it; where the shell hides a known
		/// extension, the name plus the extension of the entry's own file must make it.
		/// True only when it was found and deleted.
		/// </summary>
		private bool deleteRecycleBinItem(string name)
		{
			try
			{
				Shell32.Shell shell = (Shell32.Shell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("13709620-C279-11CE-A49E-444553540000")));
				Folder folder = shell.NameSpace(10);
				FolderItems folderItems = folder.Items();
				for (int i = 0; i < folderItems.Count; i++)
				{
					FolderItem folderItem = folderItems.Item(i);
					string text = Path.Combine(folder.GetDetailsOf(folderItem, 1), folder.GetDetailsOf(folderItem, 0));
					if (text == name || text + Path.GetExtension(folderItem.Path) == name)
					{
						if (folderItem.IsFolder)
						{
							Directory.Delete(folderItem.Path, true);
						}
						else
						{
							File.Delete(folderItem.Path);
						}
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("deleteRecycleBinItem()", ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Deletes a junk item that is neither a file nor a recycle-bin entry: a registry value,
		/// written "HIVE\key!value" as the Windows cleaner reads it, or a folder. The argument is
		/// the list's "path|category".
		/// </summary>
		private void K6Gl(string item)
		{
			try
			{
				string path = item.Split('|')[0];
				if (CheckIfSCDetectedItemISRegistry(path))
				{
					int hiveEnd = path.IndexOf('\\');
					string hive = path.Substring(0, hiveEnd);
					RegistryKey root = hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : hive == "HKEY_USERS" ? Registry.Users : hive == "HKEY_CLASSES_ROOT" ? Registry.ClassesRoot : Registry.CurrentUser;
					using (RegistryKey key = root.OpenSubKey(cqVA.pqVB.TextBefore(path.Substring(hiveEnd + 1), '!'), true))
					{
						if (key != null && path.Contains("!"))
						{
							key.DeleteValue(path.Split('!')[1], false);
						}
					}
				}
				else if (Directory.Exists(path))
				{
					Directory.Delete(path, true);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("JunkControlManualFix() | item: ", ex.Message);
			}
		}

		/// <summary>
		/// Removes the first temp result whose path is filePath, updates its category row and
		/// lowers the temp totals by that item.
		/// </summary>
		private void RemoveItemFromTempList(string filePath, string category)
		{
			try
			{
				FileResultRow item = tempResultItems.FirstOrDefault(x => x.Filepath == filePath);
				if (item == null)
				{
					return;
				}
				tempResultItems.Remove(item);
				CategoryAreaFilter area = new CategoryAreaFilter();
				area.ScanArea = category;
				SelectedCategoryItemFilter match = new SelectedCategoryItemFilter();
				match.category = tempCategories.FirstOrDefault(area.IsInArea);
				if (match.category != null)
				{
					match.category.ItemCount--;
					match.category.CategorySize = SizeText.SizeFormat.FormatSize(tempResultItems.Where(match.MatchesCategory).Sum(x => x.GetSize()));
					if (match.category.ItemCount <= 0)
					{
						tempCategories.Remove(match.category);
						ucResultsTemp.itemTempCategory.Items.Refresh();
					}
				}
				cqVA.pqVB.LqWw = tempResultItems.Count;
				cqVA.pqVB.SetSystemCleanerSize(cqVA.pqVB.cqUp() - item.GetSize());
			}
			catch (Exception ex)
			{
				U62d.wV9("RemoveItemFromTempList(): ", ex.Message);
			}
		}

		/// <summary>
		/// Drops a cleaned junk category: its items leave the list, its row goes, and the junk
		/// totals are lowered by what was removed.
		/// </summary>
		internal void RemoveItemFromJunkList_CatWise(string category)
		{
			try
			{
				ScanAreaMatcher area = new ScanAreaMatcher();
				area.ScanArea = category;
				long removedSize = 0L;
				foreach (FileResultRow item in junkResultItems.Where(area.MatchesItem).ToList())
				{
					removedSize += item.GetSize();
					junkResultItems.Remove(item);
				}
				CategoryRow row = junkCategories.FirstOrDefault(area.MatchesCategory);
				if (row != null)
				{
					junkCategories.Remove(row);
					ucResultsJunk.itemJunkCategory.Items.Refresh();
				}
				cqVA.pqVB.nqWd = junkResultItems.Count;
				cqVA.pqVB.SetJunkSize(cqVA.pqVB.KqUA() - removedSize);
			}
			catch (Exception ex)
			{
				U62d.wV9("RemoveItemFromJunkList_CatWise()", ex.Message);
			}
		}

		/// <summary>The temp counterpart of RemoveItemFromJunkList_CatWise, on tempResultItems and tempCategories.</summary>
		internal void RemoveItemFromTempList_CatWise(string category)
		{
			try
			{
				ScanAreaComparer area = new ScanAreaComparer();
				area.ScanArea = category;
				long removedSize = 0L;
				foreach (FileResultRow item in tempResultItems.Where(area.MatchesItem).ToList())
				{
					removedSize += item.GetSize();
					tempResultItems.Remove(item);
				}
				CategoryRow row = tempCategories.FirstOrDefault(area.MatchesCategory);
				if (row != null)
				{
					tempCategories.Remove(row);
					ucResultsTemp.itemTempCategory.Items.Refresh();
				}
				cqVA.pqVB.LqWw = tempResultItems.Count;
				cqVA.pqVB.SetSystemCleanerSize(cqVA.pqVB.cqUp() - removedSize);
			}
			catch (Exception ex)
			{
				U62d.wV9("RemoveItemFromTempList_CatWise()", ex.Message);
			}
		}

		/// <summary>The name and time of the newest program crash in the Application event log.</summary>
		public class CrashedProgramAlert
		{
			private string appName;
			private DateTime time;
			public string GetAppName() { return appName; }
			public void SetAppName(string value) { appName = value; }
			public DateTime GetTime() { return time; }
			public void SetTime(DateTime value) { time = value; }
		}
	}
}
