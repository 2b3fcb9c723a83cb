namespace UtilityKitProducts
{
    /// <summary>
    /// One product of the utility kit as the offers list names it: its name, text and icon, how its
    /// installation is found (registry key, default folder, program file, value name), where it
    /// is installed from, and its licence and privacy pages. The updater fills them from the
    /// [productN] sections of Utility_kit.ini (Updates.Updater.Check_Utility_kit).
    /// </summary>
    public class UtilityKitProduct
    {
        private string description, iconPath, productInstaller, registryKeyPath, defaultFolder, programFile, folderValueName, installUrl;

        public string ProductName { get; set; }

        public string EULA { get; set; }

        public string PrivacyPolicy { get; set; }

        public string GetDescription() { return description; }

        public string GetIconPath() { return iconPath; }

        public string GetProductInstaller() { return productInstaller; }

        public string GetRegistryKeyPath() { return registryKeyPath; }

        public string GetDefaultFolder() { return defaultFolder; }

        public string GetProgramFile() { return programFile; }

        public string GetFolderValueName() { return folderValueName; }

        public string GetInstallUrl() { return installUrl; }

        public string GetEULA() { return EULA; }

        public string GetPrivacyPolicy() { return PrivacyPolicy; }

        public void SetDescription(string value) { description = value; }

        public void SetIconPath(string value) { iconPath = value; }

        public void SetRegistryKeyPath(string value) { registryKeyPath = value; }

        public void SetDefaultFolder(string value) { defaultFolder = value; }

        public void SetProgramFile(string value) { programFile = value; }

        public void SetFolderValueName(string value) { folderValueName = value; }

        public void SetInstallUrl(string value) { installUrl = value; }
    }
}
