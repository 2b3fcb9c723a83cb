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

        public string q2g() { return description; }

        public string M20() { return iconPath; }

        public string yC9() { return productInstaller; }

        public string V2v() { return registryKeyPath; }

        public string X2f() { return defaultFolder; }

        public string u2O() { return programFile; }

        public string l2I() { return folderValueName; }

        public string v2P() { return installUrl; }

        public string A20() { return EULA; }

        public string P20() { return PrivacyPolicy; }

        public void yMn(string value) { description = value; }

        public void Y05(string value) { iconPath = value; }

        public void x0B(string value) { registryKeyPath = value; }

        public void c0w(string value) { defaultFolder = value; }

        public void h0q(string value) { programFile = value; }

        public void o01(string value) { folderValueName = value; }

        public void oMN(string value) { installUrl = value; }
    }
}
