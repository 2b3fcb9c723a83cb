/*
 * Describes one Windows service for display. The constructor lower-cases the service name and
 * display name, reads the ImagePath value under the service's registry key, expands environment
 * variables in it and extracts a file path with ImagePathRegex. When that file exists, its
 * FileInfo and version info are kept. ToString prints both names, then either the raw image path
 * or the executable with its product version.
 */
using System;
using System.Text;
using System.ServiceProcess;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace SystemInfo
{
    class OSService
    {

        /// <summary>
        /// Both alternatives fill the same named group. One is an unquoted path starting with a
        /// drive letter, matched lazily up to the first .exe or the end of the text. The other is
        /// the text between double quotes. For example, c:\windows\system32\svchost.exe -k netsvcs
        /// yields c:\windows\system32\svchost.exe.
        /// </summary>
        static Regex ImagePathRegex = new Regex(@"((?<name>[A-Z]:.+?(\.exe|\Z))|(?:\""(?<name>.+?)\""))", RegexOptions.IgnoreCase);
        
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            private set
            {
                this.displayName = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            private set
            {
                this.name = value;
            }
        }


        public string  GetImagePath()
        {
            return this.imagePath;
        }

        private void SetImagePath(string value)
        {
            this.imagePath = value;
        }

        public FileInfo GetExecutable()
        {
            return this.executable;
        }

        private void SetExecutable(FileInfo value)
        {
            this.executable = value;
        }
        
        public FileVersionInfo Version
        {
            get
            {
                return this.version;
            }
            private set
            {
                this.version = value;
            }
        }

        public OSService(ServiceController service)
        {
            this.Name = service.ServiceName.ToLower();
            this.DisplayName = service.DisplayName.ToLower();



            // Any exception here is swallowed, so a service whose key or ImagePath cannot be read
            // keeps only its names, and image path, executable and version stay null.
            try
            {
                string keyPath = @"SYSTEM\CurrentControlSet\Services\" + service.ServiceName;
                RegistryKey serviceKey = Registry.LocalMachine.OpenSubKey(keyPath);

                String rawImagePath = serviceKey.GetValue("ImagePath").ToString();

                serviceKey.Close();

                // Expansion comes first so that a value such as %SystemRoot%\system32\svchost.exe
                // becomes a drive-letter path the unquoted branch can match.
                this.SetImagePath(Environment.ExpandEnvironmentVariables(rawImagePath).ToLower());
                
                Match match = ImagePathRegex.Match(this.GetImagePath());

                if (match.Success)
                {
                    string fileName = match.Groups["name"].Value;
                    
                    // With no .exe in the text the match runs to the end, as in c:\x\svc, so .exe
                    // is appended and the file checked again.
                    if (! File.Exists(fileName))
                    {
                        fileName = fileName + ".exe";
                    }

                    if (File.Exists(fileName))
                    {
                        this.SetExecutable(new FileInfo(fileName));



                        if ( this.GetExecutable() != null && this.GetExecutable().Exists)
                        {
                            this.Version = FileVersionInfo.GetVersionInfo(fileName);
                        }
                    }
                }
                
            }
            catch (Exception) { }
        }
        
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("{0} ({1})", this.DisplayName, this.Name);

            if ( this.GetExecutable() == null)
            {
                builder.AppendFormat(" - {0}", GetImagePath());
            }
            else
            {
                if (this.GetExecutable() != null)
                    builder.AppendFormat(" - {0}", this.GetExecutable().ToString());

                if (this.Version != null)
                    builder.AppendFormat(" (v{0})", this.Version.ProductVersion);
            }

            string text = builder.ToString();
            
            return text;
        }

        private FileVersionInfo version;

        private FileInfo executable;

        private string imagePath;

        private string name;

        private string displayName;
        
    }
}
