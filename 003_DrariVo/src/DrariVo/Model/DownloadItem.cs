/*
 * Holds one row of the downloads list as a bindable object. Each setter stores its value and then
 * raises PropertyChanged with an empty property name, which WPF bindings treat as a change to
 * every property. The file name, byte size and update date are written and read through method
 * pairs rather than properties, and of these only the byte size can also be read through the Size
 * property.
 */
namespace DrariVo.Model
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Media;

    public class DownloadItem : INotifyPropertyChanged, IDisposable
    {
        private bool isChecked;
        private string title;
        private string type;
        private string fileName;
        private string approxSize;
        private string manualFix;
        private string fullPath;
        private string updatedDateText;
        private long size;
        private ImageSource icon;
        private DateTime createdDate;
        private DateTime updatedDate;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached; an exception thrown by a handler is
        /// caught and dropped, so a setter never fails because of a listener.
        /// </summary>
        private void OnPropertyChanged(string propertyName = "")
        {
            try
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception)
            {
            }
        }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                OnPropertyChanged("");
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                OnPropertyChanged("");
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                OnPropertyChanged("");
            }
        }
        /// <summary>
        /// Because these are methods, a binding path cannot reach the file name; GetFilesAddedList
        /// sets it to the bare name and GetDirectoryAddedList sets it to an empty string.
        /// </summary>
        public string GetFileName()
        {
            return fileName;
        }
        public void SetFileName(string value)
        {
            fileName = value;
            OnPropertyChanged("");
        }

        public string ApproxSize
        {
            get
            {
                return approxSize;
            }
            set
            {
                approxSize = value;
                OnPropertyChanged("");
            }
        }

        public string ManualFix
        {
            get
            {
                return manualFix;
            }
            set
            {
                manualFix = value;
                OnPropertyChanged("");
            }
        }
        public long GetSize()
        {
            return size;
        }
        public void SetSize(long value)
        {
            size = value;
            OnPropertyChanged("");
        }
        /// <summary>The length in bytes, which the size column sorts by.</summary>
        public long Size
        {
            get
            {
                return size;
            }
        }

        public string FullPath
        {
            get
            {
                return fullPath;
            }
            set
            {
                fullPath = value;
                OnPropertyChanged("");
            }
        }

        public ImageSource Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
                OnPropertyChanged("");
            }
        }

        public DateTime CreatedDate
        {
            get
            {
                DateTime a = createdDate;
                return a;
            }
            set
            {
                createdDate = value;
                OnPropertyChanged("");
            }
        }
        public DateTime GetUpdatedDate()
        {
            DateTime outResult = updatedDate;
            return outResult;
        }
        /// <summary>
        /// Stores only the DateTime; the text in sUpdatedDate is separate and does not change here.
        /// </summary>
        public void SetUpdatedDate(DateTime value)
        {
            updatedDate = value;
            OnPropertyChanged("");
        }

        /// <summary>
        /// Display text for the update date, set independently of the updatedDate value.
        /// </summary>
        public string sUpdatedDate
        {
            get
            {
                return updatedDateText;
            }
            set
            {
                updatedDateText = value;
                OnPropertyChanged("");
            }
        }

        /// <summary>
        /// Releases no field of the item; it forces a full garbage collection and suppresses
        /// finalization for this object.
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
            GC.SuppressFinalize(this);
        }
    }
}
