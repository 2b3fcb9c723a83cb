using System;

namespace RarExtraction
{
	/// <summary>
	/// Holds the details of an archive extraction.
	/// </summary>
	public class iUnrarFile	
	{
		// <archive>
	    private string archiveName;
		
	    // <extracted>
	    private string extractTo;
		
	    // <path>
	    private string filePath;
	    
		// <totalsize>
	    private int totalSize;
	    
	    // <elapsedtime>
	    private int elapsedTime;
	    
	    // <totalfile>
	    private int totalFile;
	
	    // <remtime>
	    private int remTime;
	    
	    // <currentfile>
	    private int currentFile;
	
	    /// <summary>
	    /// Status, message and error text are plain strings, with no rule tying them to each other.
	    /// </summary>
	    private string status;
	
	    private string message;
	
	    private string errorText;
	
	    private int randomUrl;
		
	    #region Properties

        /// <summary>
        /// Path of archive file
        /// </summary>
	    public string ArchiveName {
	        get { return this.archiveName; }
	        set { this.archiveName = value; }

	    }

        /// <summary>
        /// Destination path for decompression
        /// </summary>
	    public string ExtractTo {
	        get { return this.extractTo; }
	        set { this.extractTo = value; }
	    }

        /// <summary>
        /// File path of file extracted
        /// </summary>
	    public string FilePath {
	        get { return this.filePath; }
	        set { this.filePath = value; }
	    }

        /// <summary>
        /// Total size
        /// </summary>
	    public int TotalSize {
	        get { return this.totalSize; }
	        set { this.totalSize = value; }
	    }

        /// <summary>
        /// Elapsed time
        /// </summary>
	    public int ElapsedTime {
	        get { return this.elapsedTime; }
	        set { this.elapsedTime = value; }
	    }

        /// <summary>
        /// Total number of files to be extracted
        /// </summary>
	    public int TotalFile {
	        get { return this.totalFile; }
	        set { this.totalFile = value; }
	    }

        /// <summary>
        /// Time remaining
        /// </summary>
	    public int RemTime {
	        get { return this.remTime; }
	        set { this.remTime = value; }
	    }

        /// <summary>
        /// File number being extracted
        /// </summary>
	    public int CurrentFile {
	        get { return this.currentFile; }
	        set { this.currentFile = value; }
	    }

        /// <summary>
        /// This name is kept apart from CurrentFile, which holds the number of the entry and not
        /// its name.
        /// </summary>
        public string CurrentFileName { get; set; }

        public int FileSize { get; set; }

        /// <summary>
        /// No range is enforced on this value. A value from 0 to 100 matches the percentage the
        /// extractor reports.
        /// </summary>
        public int Progress { get; set; }

        public string Status {
            get { return this.status; }
            set { this.status = value; }
        }

        public string Message {
            get { return this.message; }
            set { this.message = value; }
        }

        public string ErrorText {
            get { return this.errorText; }
            set { this.errorText = value; }
        }

        /// <summary>
        /// This is an int despite its name, and no code here gives it a meaning.
        /// </summary>
        public int RandomURL
        {
            get { return randomUrl; }
            set { randomUrl = value; }
        }

        #endregion Properties
	}
}
