/*
 * Holds the data for one entry shown in a WPF view: a location, user name, password, category,
 * severity, event name, a number, and several flags and images. Each public property keeps its
 * value in its own private field and raises PropertyChanged after every assignment, so bound
 * controls refresh whenever a setter runs. No property reads or changes another, so setters may be
 * called in any order.
 */
using System;
using System.Windows.Media;
using System.ComponentModel;

namespace DrariVo.Models
{
    public class PasswordEntry : INotifyPropertyChanged, IDisposable
    {
        #region Private variables

        private bool _ischecked;
        private ImageSource _icon;
        private string _location;
        private string _username;
        private string _password;
        private string _category;
        private string _severity;
        private string _eventname;
        private int _nid;
        private string _eyeshowpass;
        private bool _iseyeshowpass;
        private ImageSource _eyeicon;
        private ImageSource _eyeicon2;
        private bool _isstatus;
        private string _showpassword;

        #endregion

        /// <summary>
        /// Raised by every property setter through RaisePropertyChanged, and subscribed to by WPF
        /// bindings or any other listener.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this with no argument, so each notification carries the default name
        /// rather than the name of the property that changed, and listeners cannot tell from the
        /// event which one it was.
        /// </summary>
        private void RaisePropertyChanged(string propertyName = "")
        {
            // Any exception thrown by a subscriber is caught and discarded here, so a setter
            // always completes once its field is stored.
            try
            {
                // When nothing has subscribed the event is null, and the setter only stores the
                // value.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception) { }
        }

        public bool IsChecked
        {
            get { return _ischecked; }
            set
            {
                // Setters do not compare old and new values: setting IsChecked to true twice in a
                // row raises two notifications.
                _ischecked = value;
                RaisePropertyChanged();
            }
        }

        public bool Iseyeshowpass
        {
            get { return _iseyeshowpass; }
            set
            {
                _iseyeshowpass = value;
                RaisePropertyChanged();
            }
        }

        public ImageSource Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                RaisePropertyChanged();
            }
        }
        public string Location
        {
            get { return _location; }
            set
            {
                _location = value;
                RaisePropertyChanged();
            }
        }
        public string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                RaisePropertyChanged();
            }
        }
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged();
            }
        }
        public string Category
        {
            get { return _category; }
            set
            {
                _category = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// These lower-case property names are the exact paths a binding must use, because WPF
        /// binding paths are matched with case.
        /// </summary>
        public string severity
        {
            get { return _severity; }
            set
            {
                _severity = value;
                RaisePropertyChanged();
            }
        }

        public string eventname
        {
            get { return _eventname; }
            set
            {
                _eventname = value;
                RaisePropertyChanged();
            }
        }

        public int nid
        {
            get { return _nid; }
            set
            {
                _nid = value;
                RaisePropertyChanged();
            }
        }
        public string eyeshowpass
        {
            get { return _eyeshowpass; }
            set
            {
                _eyeshowpass = value;
                RaisePropertyChanged();
            }
        }
        public ImageSource EyeIcon
        {
            get { return _eyeicon; }
            set
            {
                _eyeicon = value;
                RaisePropertyChanged();
            }
        }
        public ImageSource EyeIcon2
        {
            get { return _eyeicon2; }
            set
            {
                _eyeicon2 = value;
                RaisePropertyChanged();
            }
        }

        public bool IsStatus
        {
            get { return _isstatus; }
            set
            {
                _isstatus = value;
                RaisePropertyChanged();
            }
        }

        public string showPassword
        {
            get { return _showpassword; }
            set
            {
                _showpassword = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// GC.Collect forces a collection across the whole process, not just of this entry, and
        /// SuppressFinalize then tells the runtime not to run a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
            GC.SuppressFinalize(this);
        }
    }
}
