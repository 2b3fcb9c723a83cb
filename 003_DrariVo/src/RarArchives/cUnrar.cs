/*
 * Extracts a RAR archive in two passes and reports per-file progress. A list-mode pass collects
 * the entry names to get a total. The archive is then reopened for extraction and read header by
 * header. For each non-directory entry, the shared ProgressReport is updated and raised through
 * BackupScan before the entry is processed. Failures inside the loop are logged and skipped, while
 * any other failure is logged and returns false.
 */
using System;
using static pee.pex;
using ProgressReports;
using MoD;
using wCA;

namespace RarArchives
{
	/// <summary>
	/// Extracts RAR archives and reports the progress of each file.
	/// </summary>
	public class cUnrar
	{
        #region Declarations

        /// <summary>
        /// One instance is reused for every event, so a handler that keeps the reference will see
        /// later entries overwrite its fields.
        /// </summary>
        private ProgressReport scan;
        private pCB log;
        private UoU archive;
        public event BackupScanDelegate BackupScan;
        
        // Declare the method protoype.
        public delegate void BackupScanDelegate(ProgressReport Backup);

        /// <summary>
        /// Checked before each header; setting it true stops the loop before the next entry is
        /// processed. ExtractArchive never resets it, so a later call stops at its first entry
        /// unless the caller clears it.
        /// </summary>
        private bool abort = false;

        public bool Abort
        {
            get { return this.abort; }
            set { this.abort = value; }
        }

        #endregion Declarations

        #region Extract

        /// <summary>
		/// Extract Archive
		/// </summary>
		public bool ExtractArchive(string FileName, string DestinationPath, string Password)
		{
			try
			{
                // Check memory components before proceeding
                if (this.archive == null)
                    this.archive = new UoU();

                // Check memory components before proceeding
                if (this.scan == null)
                    this.scan = new ProgressReport();

				// Open archive
				archive.FileName = FileName;				
				archive.ExtractPath = DestinationPath;

                // Initialize Callbacks
                SetCallbacks(this.archive);
				
				// Open archive
                archive.RarOpenMode = UoU.OpenMode.List;
                // The listing pass only supplies files.Length, the denominator for the percentage.
                string[] files = archive.FileNamesInArchive();
                archive.Close();

                // Open archive
                archive.Open(FileName, UoU.OpenMode.Extract);

                double ExtractCounter = 0;
                double PercentDone = 0;
                
                // Loop through all entries in archive
                while (archive.ReadHeader())
                {
                	try
                	{
                        // Abort scan without lag
                        if (this.Abort)
                            break;

                        // Display progress if Op-Status is set
                        if (this.scan != null)
                        {
                            // Set Op-Status
                            if (archive.CurrentFile.IsDirectory == false)
                            {
                                ExtractCounter = ExtractCounter + 1;
                                // Worked example: with 8 listed names, the third non-directory
                                // entry gives 3 / 8 * 100 = 37.5, rounded to one decimal place.
                                PercentDone = Math.Round((double) ExtractCounter / (double) files.Length * 100, 1);

                                scan.ScanArea = eScanArea.FileSystem;
                                this.scan.FullPath = archive.CurrentFile.FileName;
                                // The archive path and the percentage fill the first two format
                                // slots of the loaded resource string.
                                this.scan.StatusText = string.Format(vqdk.IqdW.LoadString("IDS_UNCOMPRESS"), FileName, PercentDone);
                                if (this.BackupScan != null) this.BackupScan.Invoke(this.scan);
                            }
                        }

                        // Extract current entry
                		archive.Koj();
					}
					catch(Exception ex)
					{
                        // A failing entry is logged and the loop moves on to the next header.
                        this.log.PC0("cUnrar.ExtractArchive()|inner loop|" + ex.Message);
					}
                }

                // Close current archive
                archive.Close();

                // Returns true even after an abort or logged per-entry failures.
                return true;
			}
			catch(Exception ex)
			{
                this.log.PC0("cUnrar.ExtractArchive()|" + ex.Message);
                return false;
			}
			finally
			{
				// Dispose objects
                if (archive != null)
                {
                    // Disposing and clearing the field makes the next call build a fresh archive
                    // through the null check at the top.
                    archive.Dispose();
                    archive = null;
                }
			}			
		}

        #endregion Extract

        #region Callbacks

        /// <summary>
        /// Initialize callbacks
        /// </summary>
        private void SetCallbacks(UoU UnRAR)
        {
            // Callbacks are registered once, before both the listing pass and the extraction pass.
            UnRAR.ChangeVolumeFunc(new ioK.Moc(this.ChangeVolumeProc));
            UnRAR.PositionChangedFunc(new uo8.zoL(this.PositionChangedProc));
            UnRAR.ProcessDataFunc(new poV.sod(this.ProcessDataProc));
        }

        private void PositionChangedProc(object sender, PositionChangedEventArgs e)
        {

        }

        private void ProcessDataProc(object sender, ProcessDataEventArgs e)
        {

        }

        private void ChangeVolumeProc(object sender, ChangeVolumeEventArgs e)
        {

        }

        #endregion Callbacks

        #region Constructors

        public cUnrar()
        {
            this.scan = null;
            // The log is created only here, and both catch blocks use it.
            this.log = new pCB();
            this.archive = new UoU();
            this.abort = false;
        }

        #endregion Constructors
    }
}
