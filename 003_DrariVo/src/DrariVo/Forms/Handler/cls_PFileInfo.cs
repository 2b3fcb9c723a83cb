/*
 * A bindable record for one Downloads entry. Each setter stores its value and raises
 * PropertyChanged so a bound view refreshes. cls_DownloadDetails fills every field except
 * IsChecked. Because OnPropertyChanged is always called without a name, each change is reported
 * with an empty property name, which WPF treats as all properties changing.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace DrariVo.Forms.Handler
{
    public class cls_PFileInfo : INotifyPropertyChanged, IDisposable
    {
        private bool isChecked;

        /// <summary>
        /// Not set by the loader, so it starts false until the view or other code changes it.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                OnPropertyChanged();
            }
        }

        private string title;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged();
            }
        }

        private string type;

        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged();
            }
        }

        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                OnPropertyChanged();
            }
        }

        private string approxSize;

        public string ApproxSize
        {
            get { return approxSize; }
            set
            {
                approxSize = value;
                OnPropertyChanged();
            }
        }

        private long fileSize;

        public long FileSize
        {
            get { return fileSize; }
            set
            {
                fileSize = value;
                OnPropertyChanged();
            }
        }

        private string fullPath;

        public string FullPath
        {
            get { return fullPath; }
            set
            {
                fullPath = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stays null for folder rows, which the loader gives no icon.
        /// </summary>
        private System.Windows.Media.ImageSource icon;

        public System.Windows.Media.ImageSource Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                OnPropertyChanged();
            }
        }

        private DateTime createdDate;

        public DateTime CreatedDate
        {
            get { return createdDate; }
            set
            {
                createdDate = value;
                OnPropertyChanged();
            }
        }

        private DateTime updatedDate;

        public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set
            {
                updatedDate = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// No caller name is supplied anywhere, so propertyName is always the empty default.
        /// </summary>
        private void OnPropertyChanged(string propertyName = "")
        {
            try
            {
                // Copying the delegate to a local means an unsubscribe between the null check and
                // the call cannot cause a null invocation.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            } 
            catch(Exception) { }            
        }

        /// <summary>
        /// Releases nothing held by this object. It forces a full collection for the whole process
        /// and suppresses finalization, although the class has no finalizer.
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
            GC.SuppressFinalize(this);
        }
    }
}
