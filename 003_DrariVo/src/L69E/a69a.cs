using pee;

namespace L69E
{
    /// <summary>
    /// One Windows setting that policies can restrict: the registry value that holds it, the
    /// value that lifts the restriction, and what fixing it takes. The scan engine reports each
    /// one it finds.
    /// </summary>
    public class a69a
    {
        private pex.eWindowsSettingSection section;
        private string root;
        private string keyPath;
        private string valueName;
        private string value;
        private pex.eActionToPerform actionToPerform;
        private pex.eRestartType restartType;
        private string serviceName;
        private bool notPolicy;

        public a69a()
        {
        }

        public a69a(pex.eWindowsSettingSection section, string root, string keyPath, string valueName, string value, pex.eActionType action, pex.eActionToPerform actionToPerform, pex.eRestartType restartType)
        {
            this.section = section;
            this.root = root;
            this.keyPath = keyPath;
            this.valueName = valueName;
            this.value = value;
            Action = action;
            this.actionToPerform = actionToPerform;
            this.restartType = restartType;
        }

        public pex.eActionType Action { get; set; }

        public pex.eWindowsSettingSection m668() { return section; }
        public void L66g(pex.eWindowsSettingSection value) { section = value; }
        public string z69y() { return root; }
        public void w69f(string value) { root = value; }
        public string u69r() { return keyPath; }
        public void c69O(string value) { keyPath = value; }
        public string M69m() { return valueName; }
        public void d69I(string value) { valueName = value; }
        public string A69z() { return value; }
        public void c669(string value) { this.value = value; }
        public pex.eActionToPerform Lhp() { return actionToPerform; }
        public void I66K(pex.eActionToPerform value) { actionToPerform = value; }
        public pex.eRestartType d69h() { return restartType; }
        public void x69v(pex.eRestartType value) { restartType = value; }
        /// <summary>The display name of the service, for a setting that is a service's start type.</summary>
        public void D66U(string value) { serviceName = value; }
        /// <summary>Set for a setting that is no policy flag (Explorer's folder options, Internet Explorer's commands).</summary>
        public void w66Z(bool value) { notPolicy = value; }
        public bool rh4() { return notPolicy; }
    }
}
