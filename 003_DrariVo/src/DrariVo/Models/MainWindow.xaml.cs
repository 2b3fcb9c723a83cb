/*
 * Holds one row of scan results for WPF data binding: a checked flag, image sources, location and
 * manual-fix text, user-name and password strings, browser, severity and status flags. Each
 * property setter stores the new value and then calls NotifyPropertyChanged with no argument, so
 * an empty property name is raised, which WPF bindings read as "every property may have changed".
 * The Windows SID is kept apart behind a get/set method pair, so setting it raises no change
 * event. Dispose forces a garbage collection and then suppresses finalization.
 */
#region Namespaces
using System;
using System.ComponentModel;
using System.Windows.Media;
#endregion
namespace DrariVo.Models
{
    public class ScanResultItem : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Null until a handler is attached, which NotifyPropertyChanged checks before raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is called by the Set accessor of each property.
        /// </summary>
        /// <param name="propertyName"></param>
        private void NotifyPropertyChanged(String propertyName = "")
        {

            // Any exception thrown by a handler is caught and dropped here, so assigning a
            // property never throws because of a listener.
            try
            {
                if (PropertyChanged != null)
                {

                    // Setters pass no argument, so propertyName is the empty string; bindings
                    // treat that as a change to all properties, so setting IsChecked also
                    // refreshes Location, Password and every other bound value of this item.
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch { }

        }
        /// <summary>
        /// Starts unchecked, as does Iseyeshowpass; IsStatus and IsLoginDataForAccount also start
        /// false, nid starts at 0, and the reference fields start null.
        /// </summary>
        bool _isChecked = false;
        public bool IsChecked
        {
            get { return _isChecked; }
            // No old-versus-new comparison is made, so the event is raised even when the same
            // value is assigned again; every setter below behaves the same way.
            set
            {
                _isChecked = value;
                NotifyPropertyChanged();
            }
        }
        bool _iseyeshowpass = false;
        public bool Iseyeshowpass
        {
            get { return _iseyeshowpass; }
            set
            {
                _iseyeshowpass = value;
                NotifyPropertyChanged();
            }
        }
        ImageSource _icon;
        public ImageSource Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                NotifyPropertyChanged();
            }
        }
        string _location;
        public string Location
        {
            get { return _location; }
            set
            {
                _location = value;
                NotifyPropertyChanged();
            }
        }
        string _manualfix;
        public string ManualFix
        {
            get { return _manualfix; }
            set
            {
                _manualfix = value;
                NotifyPropertyChanged();
            }
        }
        string _manualfixval;
        public string ManualFixVal
        {
            get { return _manualfixval; }
            set
            {
                _manualfixval = value;
                NotifyPropertyChanged();
            }
        }
        string _username;
        public string UserName
        {
            get { return _username; }
            set
            {
                _username = value;
                NotifyPropertyChanged();
            }
        }
        string _usernameencrpted;
        public string UserNameEncrypted
        {
            get { return _usernameencrpted; }
            set
            {
                _usernameencrpted = value;
                NotifyPropertyChanged();
            }
        }
        string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                NotifyPropertyChanged();
            }
        }
        string _passwordtt;
        public string PasswordTT
        {
            get { return _passwordtt; }
            set
            {
                _passwordtt = value;
                NotifyPropertyChanged();
            }
        }
        string _browser;
        public string browser
        {
            get { return _browser; }
            set
            {
                _browser = value;
                NotifyPropertyChanged();
            }
        }
        string _severity;
        public string severity
        {
            get { return _severity; }
            set
            {
                _severity = value;
                NotifyPropertyChanged();
            }
        }



        string _value;
        public string Value
        {

            get { return _value; }
            set
            {
                _value = value;
                NotifyPropertyChanged();
            }
        }
        int _nid;
        public int nid
        {
            get { return _nid; }
            set
            {
                _nid = value;
                NotifyPropertyChanged();
            }
        }
        string _EyeShowPass;
        public string eyeshowpass
        {
            get { return _EyeShowPass; }
            set
            {
                _EyeShowPass = value;
                NotifyPropertyChanged();
            }
        }
        ImageSource _eyeicon;
        public ImageSource EyeIcon
        {
            get { return _eyeicon; }
            set
            {
                _eyeicon = value;
                NotifyPropertyChanged();
            }
        }
        ImageSource _eyeicon2;
        public ImageSource EyeIcon2
        {
            get { return _eyeicon2; }
            set
            {
                _eyeicon2 = value;
                NotifyPropertyChanged();
            }
        }
        bool _isstatus;
        public bool IsStatus
        {
            get { return _isstatus; }
            set
            {
                _isstatus = value;
                NotifyPropertyChanged();

            }
        }
        string _showpassword;
        public string showPassword
        {
            get { return _showpassword; }
            set
            {
                _showpassword = value;
                NotifyPropertyChanged();

            }
        }
        bool _IsLoginDataForAccount;
        public bool IsLoginDataForAccount
        {
            get { return _IsLoginDataForAccount; }
            set
            {
                _IsLoginDataForAccount = value;
                NotifyPropertyChanged();
            }
        }

        // The Windows user (SID) a saved login belongs to; the identity screen passes it on when it cleans the login.
        string _sid;
        /// <summary>
        /// A method pair rather than a property, so the SID cannot be a binding target and changing
        /// it raises no PropertyChanged.
        /// </summary>
        public void SetSID(string value) { _sid = value; }
        public string GetSID() { return _sid; }

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {

            // With no arguments, GC.Collect forces a blocking collection of all generations each
            // time an item is disposed.
            GC.Collect();
            // Take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        public ScanResultItem()
        {
            // Assigning through the property runs NotifyPropertyChanged, but no handler can be
            // attached yet inside the constructor, so only the stored value changes, and it is
            // already false by default.
            IsLoginDataForAccount = false;

        }
    }
}
