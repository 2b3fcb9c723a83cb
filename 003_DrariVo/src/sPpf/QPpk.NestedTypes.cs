namespace sPpf {
    public partial class QPpk : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Plain row holder. Its setters raise no change notification, so a bound view won't show
        /// later edits.
        /// </summary>
        public class gE4d {
            
            private System.Windows.Media.ImageSource icon;
            
            private string location;
            
            private string userName;
            
            private string password;
            
            private string browser;
            
            private string severityText;
            
            public System.Windows.Media.ImageSource Icon {
                get {
                    return this.icon;
                }
                set {
                    this.icon = value;
                }
            }
            
            public string Location {
                get {
                    return this.location;
                }
                set {
                    this.location = value;
                }
            }
            
            public string UserName {
                get {
                    return this.userName;
                }
                set {
                    this.userName = value;
                }
            }
            
            public string Password {
                get {
                    return this.password;
                }
                set {
                    this.password = value;
                }
            }
            
            /// <summary>
            /// The browser name sits behind methods rather than a property, so XAML bindings cannot
            /// read it.
            /// </summary>
            public string nE4k() {
                return this.browser;
            }
            
            public void AE4f(string a) {
                this.browser = a;
            }
            
            public string severity {
                get {
                    return this.severityText;
                }
                set {
                    this.severityText = value;
                }
            }
        }
    }
}
