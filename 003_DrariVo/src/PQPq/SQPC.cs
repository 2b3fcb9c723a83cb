using NQPg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using u1n;

namespace PQPq
{
  public class SQPC
  {
    public static readonly Guid yQPW = new Guid(hECL.BECh.EECs(881368910 << 2 ^ -769532302));
    /// <summary>
    /// One shared buffer is reused by every kQPu call. Its capacity is passed as the buffer size,
    /// which caps the length of the formatted text.
    /// </summary>
    public static StringBuilder bQPM = new StringBuilder(11);

    [DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = CharSet.Auto)]
    public static extern long BQPJ(
      long fileSize,
      [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer,
      int bufferSize);

    public static string kQPu(long size)
    {
      // The native return value is ignored. The text is read back from the buffer.
      SQPC.BQPJ(size, SQPC.bQPM, SQPC.bQPM.Capacity);
      return SQPC.bQPM.ToString();
    }

    [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath", CharSet = CharSet.Unicode)]
    private static extern int SHGetKnownFolderPath(
      [MarshalAs(UnmanagedType.LPStruct)] Guid folderId,
      uint flags,
      IntPtr token,
      out string path);

    private static string GetDownloadsFolderPath()
    {
      string str = string.Empty;
      try
      {
        // If the environment lookup throws, the known-folder path from the catch block is used
        // instead.
        str = Path.Combine(Environment.GetEnvironmentVariable(hECL.BECh.EECs(881368910 << 2 ^ -769467488)), hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323375663));
      }
      catch (Exception)
      {
        // Only reached when building the path throws. If this call also fails, str may not hold a
        // usable path.
        SQPC.SHGetKnownFolderPath(SQPC.yQPW, 0U, IntPtr.Zero, out str);
      }
      return str;
    }

    /// <summary>
    /// Adds one entry per subfolder. Folders get a fixed size text, an empty file name and a length
    /// of 0, so they never carry a byte count. If enumeration throws, the error is logged and the
    /// entries already added stay in the list.
    /// </summary>
    public static void EQPU(DirectoryInfo folder, ref List<OQPS> items)
    {
      try
      {
        foreach (DirectoryInfo directory in folder.GetDirectories(hECL.BECh.EECs(-1069958030 ^ -1069963282)))
        {
          if (directory != null)
          {
            OQPS q = new OQPS();
            q.Title = directory.Name;
            q.ApproxSize = hECL.BECh.EECs(unchecked (-(1858141968)) ^ -1858110818);
            q.Type = SQPC.DownloadType.Folder.ToString();
            q.DQNH("");
            q.cQNl(0L);
            q.CreatedDate = directory.CreationTime;
            q.UpdatedDate = directory.LastWriteTime;
            q.FullPath = directory.FullName;
            items.Add(q);
          }
        }
      }
      catch (Exception ex)
      {
        l12.b1X(string.Format(hECL.BECh.EECs(~-1545980779 ^ 1546021202), (object) hECL.BECh.EECs(807844602 << 2 ^ -1063696020), (object) ex.Message));
      }
    }

    public static void WQPf(DirectoryInfo folder, ref List<OQPS> items)
    {
      try
      {
        foreach (FileInfo file in folder.GetFiles(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976094601)))
        {
          // Entries whose name matches one specific file name are left out of the list.
          if (file != null && file.Name != hECL.BECh.EECs(881368910 << 2 ^ -769532010))
          {
            OQPS q = new OQPS();
            // Title drops the extension, while the full file name is stored separately through
            // DQNH.
            q.Title = Path.GetFileNameWithoutExtension(file.FullName);
            q.ApproxSize = SQPC.kQPu(file.Length);
            q.Type = MQPw.RQPk.tQPj(file.FullName);
            q.DQNH(Path.GetFileName(file.FullName));
            q.cQNl(file.Length);
            q.CreatedDate = file.CreationTime;
            q.UpdatedDate = file.LastWriteTime;
            q.FullPath = file.FullName;
            q.Icon = hQMj.gQMs.qQWc(System.Drawing.Icon.ExtractAssociatedIcon(file.FullName));
            items.Add(q);
          }
        }
      }
      catch (Exception ex)
      {
        l12.b1X(string.Format(hECL.BECh.EECs(unchecked (552781227 + -1455853655) ^ -902850660), (object) hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810730918), (object) ex.Message));
      }
    }

    public static List<OQPS> rQPb()
    {
      List<OQPS> items = new List<OQPS>();
      try
      {
        DirectoryInfo downloadsDirectory = new DirectoryInfo(SQPC.GetDownloadsFolderPath());
        // With All, folders are listed first and then files. Only the All and File cases add
        // entries here.
        if (hQMj.gQMs.FQSh == SQPC.DownloadType.All)
        {
          SQPC.EQPU(downloadsDirectory, ref items);
          SQPC.WQPf(downloadsDirectory, ref items);
        }
        if (hQMj.gQMs.FQSh == SQPC.DownloadType.File)
          SQPC.WQPf(downloadsDirectory, ref items);
      }
      catch (Exception ex)
      {
        l12.b1X(string.Format(hECL.BECh.EECs(-(-88984879) ^ 89026083), (object) hECL.BECh.EECs(unchecked (1811502687 + 1623777932) ^ -859727249), (object) ex.Message));
      }
      // Always returns a list, which is empty when lookup or enumeration fails before anything is
      // added.
      return items;
    }

    public enum DownloadType
    {
      File,
      Folder,
      All,
    }
  }
}
