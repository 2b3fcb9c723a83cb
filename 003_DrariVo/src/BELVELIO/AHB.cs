using System.Collections.Generic;
using System.Security.Permissions;

namespace BELVELIO
{
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"), 
    FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true), 
    RegistryPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
    public partial class AHB
    {
        /// <summary>
        /// None of these fields has an initializer here, so each component and collection stays
        /// null until something assigns it. Code that reads them must not assume they exist.
        /// </summary>
        private gDm.xDq component1;
        private O0X.M0N component2;
        private t1k.K1G component3;
        private IF4.WFs component4;
        private N9g.e9p component5;
        private pYx.cYD component6;
        private el4.Cls component7;
        private FZ0.SZM component8;
        private xa1.aaO component9;
        private GPEg.yPEp component10;
        private ICollection<hxy.oxb<ulong>> idItems1;
        private ICollection<hxy.oxb<ulong>> idItems2;
        private ICollection<hxy.oxb<ulong>> idItems3;
        private ICollection<hxy.oxb<ulong>> idItems4;
        private ICollection<hxy.oxb<string>> nameItems1;
        private ICollection<hxy.oxb<string>> nameItems2;
        private ICollection<hxy.oxb<string>> nameItems3;
        private List<U6X.x6N> entries;
        private List<VLE.tLP> records;
        private List<ulong> ids1;
        private List<ulong> ids2;
        private List<string> names;
        private Dictionary<ulong, List<U6X.x6N>> entriesById1;
        private Dictionary<ulong, List<U6X.x6N>> entriesById2;
        private Dictionary<ulong, List<U6X.x6N>> entriesById3;
        private Dictionary<ulong, List<U6X.x6N>> entriesById4;
        private Dictionary<string, List<U6X.x6N>> entriesByName1;
        private Dictionary<string, List<U6X.x6N>> entriesByName2;
        private Dictionary<string, List<U6X.x6N>> entriesByName3;
        private Dictionary<string, List<U6X.x6N>> entriesByName4;
        private int count1;
        private int count2;
        private int count3;
        private int count4;
        private int count5;
        private int count6;
        private string currentText;
        /// <summary>
        /// Outside this class, code can only subscribe to or unsubscribe from these events. Only
        /// the class itself can raise them, and with no subscribers an event is null, so it must be
        /// checked before invoking.
        /// </summary>
        public event HERo Event1;
        public event LERN Event2;
        public event CERX Event3;
        public event zER7 Event4;
        public event bERt Event5;
        private sxc.jxi worker1;
        public event vERA Event6;
        public event LERG Event7;
        private sxc.jxi worker2;
        public event FERk Event8;
        public event FERf Event9;
        public event iERi Event10;
        public event iERc Event11;
        public event NERQ Event12;
        public event FERh Event13;
        public event KERz Event14;
        public event eEwW Event15;
        public event aEwP Event16;
        public event PEwE Event17;
        public event SEwb Event18;
        public event bEw5 Event19;
        public event bEwy Event20;
        public event tEwu Event21;
        /// <summary>
        /// Unlike the events above, these are private delegate fields. They have no public add or
        /// remove, and the class can overwrite them outright.
        /// </summary>
        private IEwU event22Handler;
        private FEwT event23Handler;
        private nEwI event24Handler;
        private zEwr event25Handler;
        private IEwe event26Handler;
        private hEwC event27Handler;
        private sEw2 event28Handler;
        private dEwB event29Handler;
        private EEwV event30Handler;
        private rEwR event31Handler;
        /// <summary>
        /// This is a public field, so any code can change it at any time and nothing is notified.
        /// </summary>
        public p6u.m6y.eScanType ScanType;
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        private bool flag5;
        private bool flag6;
        private bool flag7;
        private string text1;
        private string text2;
        private bool flag8;
        private bool flag9;
        private string text3;
        private bool flag10;
        private bool flag11;
        private bool flag12;
        private bool flag13;
        private bool flag14;
        private bool flag15;
        private bool flag16;
        private bool flag17;
        private bool flag18;
        private bool flag19;
        private bool flag20;
        private bool flag21;
        private bool flag22;
        private bool flag23;
        private string text4;
        private string text5;
        private string text6;
        private string text7;
        private string text8;
        private string text9;
        private string text10;
        private string text11;
        private bool flag24;
        private bool flag25;
        private bool flag26;
        private string text12;
        private bool flag27;
        private p6u.m6y.eCurrentAction currentAction;
        private string[] textArray1;
        private List<string> textList1;
        private List<string> textList2;
        private List<string> textList3;
        private string[] textArray2;
        private string[] textArray3;
        private List<string> textList4;
        private List<string> textList5;
        private List<string> textList6;
        private bool flag28;
        /// <summary>
        /// Any caller can replace this dictionary or change its contents directly.
        /// </summary>
        public Dictionary<string, fEww> ItemsByName;
        public bool StateFlag;

        /// <summary>
        /// The setter swaps the whole dictionary reference and does not check for null. Anyone
        /// still holding the old dictionary keeps seeing its old contents.
        /// </summary>
        public Dictionary<string, List<U6X.x6N>> EntriesByName1
        {
            get { return entriesByName1; }
            set { entriesByName1 = value; }
        }
        public Dictionary<string, List<U6X.x6N>> EntriesByName4
        {
            get { return entriesByName4; }
            set { entriesByName4 = value; }
        }
        /// <summary>
        /// The value is static, so every AHB instance shares it. Setting it through one instance
        /// changes it for all of them.
        /// </summary>
        public static int SharedCount
        {
            get { return qAv; }
            set { qAv = value; }
        }
        /// <summary>
        /// These counters pass values straight through with no range check, so negative values are
        /// stored as given.
        /// </summary>
        public int Count1
        {
            get { return count1; }
            set { count1 = value; }
        }
        public int Count2
        {
            get { return count2; }
            set { count2 = value; }
        }
        public int Count3
        {
            get { return count3; }
            set { count3 = value; }
        }
        public int Count4
        {
            get { return count4; }
            set { count4 = value; }
        }
        public int Count5
        {
            get { return count5; }
            set { count5 = value; }
        }
        public int Count6
        {
            get { return count6; }
            set { count6 = value; }
        }
    }
}
