using System.Collections.Generic;

namespace VersionFileSettings
{
    /// <summary>
    /// The settings the version file gives the program besides its updates (Updates.Updater.N0O): the
    /// support telephone number, one per source, and the switches of the [application] section;
    /// BuP is tbmovtoregtbatactnow, 1 when Buy now on the overview and results tabs moves to the
    /// registration tab instead of opening the purchase page.
    /// </summary>
    public class TelephoneSettings
    {
        private string telephone;
        private Dictionary<string, string> telephones;
        private int showTelephone, showNumberRegistered, showNumberTrial, moveToRegistration, randomUrls, offerNotify;

        public void FnX(string value) { telephone = value; }
        public string GetTelephone() { return telephone; }

        public void dnA(Dictionary<string, string> value) { telephones = value; }
        public Dictionary<string, string> Bnt() { return telephones; }

        public void vnf(int value) { showTelephone = value; }
        public void qnQ(int value) { showNumberRegistered = value; }
        public void XjW(int value) { showNumberTrial = value; }

        public void hjb(int value) { moveToRegistration = value; }
        public int BuP() { return moveToRegistration; }

        public void iju(int value) { randomUrls = value; }
        public void qjI(int value) { offerNotify = value; }
    }
}
