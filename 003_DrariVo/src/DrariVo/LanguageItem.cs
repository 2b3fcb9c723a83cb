/*
 * Describes one selectable language as an image, a name, a culture string and a
 * cQUb.MQUf.LanguageIdentifier, and can also serve as a container whose Languages list holds a
 * fixed set of such entries. A caller creates an instance with the parameterless constructor, then
 * calls LoadAllLanguages or LoadBasicLanguages. Each loader appends new entries built from
 * relative image URIs and from strings returned by hECL.BECh.EECs. Every entry a loader creates
 * gets its own empty Languages list, so the nesting is one level deep in practice. Both loaders
 * catch any exception and pass a formatted message to u1n.l12.b1X instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Media.Imaging;

namespace DrariVo
{
    public class LanguageItem
    {
        /// <summary>
        /// The attribute hides the backing field from debugger variable windows, so only the Image
        /// property shows there; the name, culture and languageId fields use the same pattern.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BitmapImage image;

        public BitmapImage Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string culture;

        public string Culture
        {
            get
            {
                return this.culture;
            }
            set
            {
                this.culture = value;
            }
        }

        /// <summary>
        /// Records which language the entry stands for; each entry a loader creates is paired with
        /// a different LanguageIdentifier member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private cQUb.MQUf.LanguageIdentifier languageId;

        public cQUb.MQUf.LanguageIdentifier LanguageId
        {
            get
            {
                return this.languageId;
            }
            set
            {
                this.languageId = value;
            }
        }

        /// <summary>
        /// Unlike the other backing fields it has no DebuggerBrowsable attribute, so it stays
        /// visible while debugging. Both constructors assign a new empty list, so it is non-null
        /// unless a caller sets the property to null.
        /// </summary>
        private List<LanguageItem> languages;

        /// <summary>
        /// The getter returns the stored list itself, not a copy, so callers that add or remove
        /// items change this instance's contents directly.
        /// </summary>
        public List<LanguageItem> Languages
        {
            get
            {
                List<LanguageItem> list = this.languages;
                return list;
            }
            set
            {
                this.languages = value;
            }
        }

        /// <summary>
        /// Used for the container instance; the list has to exist before LoadAllLanguages or
        /// LoadBasicLanguages call Add on it.
        /// </summary>
        public LanguageItem()
        {
            // Both constructors call IEJ6.jEJB.PE0K first, before any field is set.
            IEJ6.jEJB.PE0K();
            this.languages = new List<LanguageItem>();
        }

        /// <summary>
        /// Builds a single entry; each value goes through its property setter, which stores it
        /// unchanged with no null or format check.
        /// </summary>
        public LanguageItem(BitmapImage image, string name, string culture, cQUb.MQUf.LanguageIdentifier languageId)
        {
            IEJ6.jEJB.PE0K();
            this.languages = new List<LanguageItem>();
            this.Image = image;
            this.Name = name;
            this.Culture = culture;
            this.LanguageId = languageId;
        }

        /// <summary>
        /// Appends thirteen entries in a fixed order, from English to Russian. Nothing checks for
        /// existing entries, so calling this twice, or after LoadBasicLanguages, adds duplicates.
        /// </summary>
        public void LoadAllLanguages()
        {
            // If building any entry throws, the entries added before it stay in the list and the
            // remaining ones are skipped.
            try
            {
                // Each entry gets a relative Uri for its image, plus name and culture strings,
                // each returned by hECL.BECh.EECs from an integer argument.
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-(1864417120) ^ -1864695662), UriKind.Relative)), hECL.BECh.EECs(-1378006452
					<< 2 ^ -1217326158), hECL.BECh.EECs(2144439853 ^ 2144711701), cQUb.MQUf.LanguageIdentifier.Lang_English));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(1801132821 ^ 1801411429), UriKind.Relative)), hECL.BECh.EECs(~483723239
					^ -483474698), hECL.BECh.EECs(-266048011 ^ -266326695), cQUb.MQUf.LanguageIdentifier.Lang_Danish));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1378006452
					<< 2 ^ -1217304066), UriKind.Relative)), hECL.BECh.EECs(-1268569845 ^ -544406487
					^ 1810503292), hECL.BECh.EECs(-178894402 >> 5 ^ -5338787), cQUb.MQUf.LanguageIdentifier.Lang_Dutch__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-2078429004 - -2081917568 ^ 3242556), UriKind.Relative)), hECL.BECh.EECs(-(1858141968) ^ -1858389188), hECL.BECh.EECs(-568599570 ^ -568336240), cQUb.MQUf.LanguageIdentifier.Lang_French__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1373106295 ^ -1372827955), UriKind.Relative)), hECL.BECh.EECs(-(-88984879) ^ 88731925), hECL.BECh.EECs(1297646057 + -259955095
					^ 1037947836), cQUb.MQUf.LanguageIdentifier.Lang_German__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1051235386 ^ -1051514298), UriKind.Relative)), hECL.BECh.EECs(2076698684 ^ 2076431506), hECL.BECh.EECs(-(1864417120) ^ -1864663812), cQUb.MQUf.LanguageIdentifier.Lang_Italian__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1378006452
					<< 2 ^ -1217304434), UriKind.Relative)), hECL.BECh.EECs(391004589 + -812945615
					^ -421687872), hECL.BECh.EECs(-2078429004 - -2081917568 ^ 3213286), cQUb.MQUf.LanguageIdentifier.Lang_Japanese));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(1948553402 ^ 1948307780), UriKind.Relative)), hECL.BECh.EECs(-1777102957 ^ -655281762
					^ 1323729813), hECL.BECh.EECs(-385934304 ^ -386195100), cQUb.MQUf.LanguageIdentifier.Lang_Norwegian__Nynorsk_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(376761963 ^ 376482859), UriKind.Relative)), hECL.BECh.EECs(1617951909 ^ 1617674905), hECL.BECh.EECs(391004589 + -812945615
					^ -421688034), cQUb.MQUf.LanguageIdentifier.Lang_Portuguese__Brazil_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(391004589
					 + -812945615 ^ -421662118), UriKind.Relative)), hECL.BECh.EECs(~-939776427 ^ 940042012), hECL.BECh.EECs(66614342 ^ 66865696), cQUb.MQUf.LanguageIdentifier.Lang_Spanish__Spain_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1502959142 ^ -1502680296), UriKind.Relative)), hECL.BECh.EECs(1035437447 ^ 1035188909), hECL.BECh.EECs(-1075924626 ^ -1076195404), cQUb.MQUf.LanguageIdentifier.Lang_Swedish));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-1051235386 ^ -1051514682), UriKind.Relative)), hECL.BECh.EECs(-1075924626 ^ -1076195596), hECL.BECh.EECs(1297646057 + -259955095
					^ 1037948700), cQUb.MQUf.LanguageIdentifier.Lang_Finnish));
                // The unchecked sum wraps past int.MaxValue instead of throwing. For example,
                // 1733858519 + 1626168627 = 3360027146, which wraps to 3360027146 − 4294967296 =
                // −934940150 before the XOR is applied.
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(1349317165 ^ 1349038355), UriKind.Relative)), hECL.BECh.EECs(310109674 + 723481454
					^ 1033836886), hECL.BECh.EECs(unchecked(1733858519 + 1626168627)
					^ -935211596), cQUb.MQUf.LanguageIdentifier.Lang_Russian));
            }
            catch (Exception ex)
            {
                // Builds the message with string.Format from two strings and the exception's
                // Message, then passes it to u1n.l12.b1X. The exception is not rethrown, so
                // callers cannot tell that loading stopped early.
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-1916858157 ^ 1550256586
					^ -774102797), hECL.BECh.EECs(667014037 + 515275649
					^ 1182562002), ex.Message));
            }
        }

        /// <summary>
        /// Appends a shorter fixed set of four entries (English, French, German and Japanese). It
        /// uses the same pattern as LoadAllLanguages and has the same duplicate and partial-failure
        /// behaviour.
        /// </summary>
        public void LoadBasicLanguages()
        {
            try
            {
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(2110526742 ^ 2110280996), UriKind.Relative)), hECL.BECh.EECs(-905931215
					<< 5 ^ 1075248290), hECL.BECh.EECs(-1572253437 ^ -1571984581), cQUb.MQUf.LanguageIdentifier.Lang_English));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-385934304 ^ -386179800), UriKind.Relative)), hECL.BECh.EECs(2086800401
					 + -285767151 ^ 1801301486), hECL.BECh.EECs(-1441914217
					<< 5 ^ 1103128990), cQUb.MQUf.LanguageIdentifier.Lang_French__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(983407257
					 >> 1 ^ 491424776), UriKind.Relative)), hECL.BECh.EECs(~-2067873774
					^ 2068120535), hECL.BECh.EECs(976093984 ^ 975845582), cQUb.MQUf.LanguageIdentifier.Lang_German__Standard_));
                this.Languages.Add(new LanguageItem(new BitmapImage(new Uri(hECL.BECh.EECs(-(1949725519) ^ -1949446897), UriKind.Relative)), hECL.BECh.EECs(-581889995 ^ -581620437), hECL.BECh.EECs(-303919300
					>> 1 ^ -151684276), cQUb.MQUf.LanguageIdentifier.Lang_Japanese));
            }
            catch (Exception ex)
            {
                // The failure is handled as in LoadAllLanguages: it is reported through
                // u1n.l12.b1X and not rethrown.
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-266048011 ^ -266316769), hECL.BECh.EECs(586025064 + 1263120576 ^ 1848869100), ex.Message));
            }
        }

        /// <summary>
        /// Runs hECL.BECh.uEC7 once, before the type is first used and before any instance
        /// constructor runs.
        /// </summary>
        static LanguageItem()
        {
            hECL.BECh.uEC7();
        }
    }

}
