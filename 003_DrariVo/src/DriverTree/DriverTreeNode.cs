/*
 * Builds and drives the nodes of a checkbox driver tree in two modes. SetTree makes one root per
 * distinct location in RestoreBackups.BackupDriverList.Drivers, and SetTreeDriverBackup makes one
 * root per category in cqVA.pqVB.pqWC; the roots go into TreeNodes or BackupTreeNodes. Children
 * are filled lazily when IsExpanded turns true on a node with no children, either by FillChild
 * (location, then category, then driver levels) or by FillChildDriverBackup (category, then leaf
 * drivers), as cqVA.pqVB.bqWO selects. Setting IsChecked pushes the value down the subtree and
 * recomputes each ancestor as checked, unchecked or indeterminate, raising PropertyChanged along
 * the way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DriverTree
{
    /// <summary>
    /// This class provides the individual items for the UCDriverRestore and UCDriverBackupRestore tree view 
    /// </summary>
    public class DriverTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Hold the last root built by SetTree and by SetTreeDriverBackup; each loop pass
        /// overwrites them, and SetTree's empty case stores its placeholder here.
        /// </summary>
        public static DriverTreeNode RootNode;
        public static DriverTreeNode BackupRootNode;

        /// <summary>
        /// Top-level nodes built by SetTree and SetTreeDriverBackup; null until the matching method
        /// runs on this instance.
        /// </summary>
        public List<DriverTreeNode> TreeNodes;
        public List<DriverTreeNode> BackupTreeNodes;

        /// <summary>
        /// Null for roots; set by the fill methods after each child is constructed, and again by
        /// Initialize.
        /// </summary>
        private DriverTreeNode parentNode;
        private string name;//name
        private ImageSource icon;//icon
        private ImageSource iconDelete; //icon delete
        private string location; //location
        private int guid; // Needs to be unique for each node (ex:guid) for lazy loading donot use naming
        private bool isLeaf; // true indicates a leaf node
        private bool isExpanded;//for expand/collapse
        private bool? isChecked;//for checkbox
        private bool isSelected;//for focus
        private int verlay;//for verlay enable
        /// <summary>
        /// Zero marks a top-level node; FillChild reads it to choose between the category level and
        /// the driver level.
        /// </summary>
        private int guidParent;//parent guid
        private ObservableCollection<DriverTreeNode> children;

        /// <summary>
        /// Initializes a new instance of the DriverTreeNode class.
        /// </summary>
        public DriverTreeNode(string cname, ImageSource cicon, string clocation, int cguid, int cguidParent, bool? cIsChecked, bool cIsExpanded, bool cIsLeaf = false, int cVerlay = 0,
                    ImageSource cIconDelete = null, bool cIsSelected = false)
        {
            TreeNodes = null;
            BackupTreeNodes = null;
            try
            {
                Name = cname;
                Icon = cicon;
                Location = clocation;
                SetGuid(cguid);
                SetGuidParent(cguidParent);
                // IsChecked runs before Children exists, so the null check on Children in
                // SetIsChecked keeps this from throwing; with no parent yet, no ancestor is
                // updated.
                IsChecked = cIsChecked;
                SetVerlay(cVerlay);
                SetIsLeaf(cIsLeaf);
                IconDelete = cIconDelete;

                // Children must exist before IsExpanded is set, because its setter reads
                // Children.Count.
                Children = new ObservableCollection<DriverTreeNode>();

                // With cIsExpanded true, the setter fills children right here, so Name, Location,
                // guidParent and IsChecked must already be set; the fill methods read them from
                // this node.
                IsExpanded = cIsExpanded;
                IsSelected = cIsSelected;
            }
            catch (Exception ex)
            {
                // Exceptions end construction early and their message goes to bDP.yDo.YDJ, which
                // can leave a partly initialized node.
                bDP.yDo.YDJ("TreeViewModel()| cTreeViewModel: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds one level of children to parent from RestoreBackups.BackupDriverList.Drivers,
        /// matching location in lowercase; the Pid argument is overwritten before use. It has no
        /// await, so it finishes before returning.
        /// </summary>
        public async Task FillChild(DriverTreeNode parent, int Pid)
        {
            try
            {
                if (RestoreBackups.BackupDriverList.Drivers != null)
                {
                    // A top-level node gets one child per distinct category key at its location;
                    // guids are parent guid + 1000, incremented before each use, so root 1 gives
                    // categories 1001+1 = 1002, then 1003.
                    if (parent.GetGuidParent() == 0)
                    {
                        Pid = parent.GetGuid() + 1000;
                        foreach (var cat in RestoreBackups.BackupDriverList.Drivers.Where(x => x.GetLocation().ToLower() == parent.Location.ToLower()).Select(x => new DriverCategories.CategoryKey<string, int>(x.Category, x.GetCategoryId())).ToList().Distinct())
                        {
                            try
                            {
                                Pid = Pid + 1;
                                var icon = DriverIcons.DriverCategoryIcons.GetCategoryIcon(cat.CatName, false, cat.CatId);
                                // Children are built expanded, so each constructor runs its own
                                // fill in turn, and each inherits the parent's check state.
                                var node = new DriverTreeNode(cat.CatName, icon, parent.Location, Pid, parent.GetGuid(), parent.IsChecked, true, false, 0);
                                // parentNode is assigned only after construction, so the fill that
                                // ran inside the constructor saw no parent.
                                node.parentNode = parent;
                                parent.Children.Add(node);

                                icon = null;
                                node = null;
                            }
                            catch (Exception ex)
                            {
                                bDP.yDo.YDJ("FillChild()| Inner 1 cTreeViewModel: " + ex.Message);
                            }
                        }
                        Pid = 0;
                    }
                    else
                    {
                        // Below the top level, children are drivers whose Category equals this
                        // node's Name; a category with guid 1002 gets drivers 3003, 3004, and so
                        // on. Driver nodes are built expanded as well, so they also run this
                        // branch, using their own name as the category filter.
                        Pid = parent.GetGuid() + 2000;
                        foreach (var driver in RestoreBackups.BackupDriverList.Drivers.Where(x => x.Category.ToLower() == parent.Name.ToLower() && x.GetLocation().ToLower() == parent.Location.ToLower()).ToList())
                        {
                            try
                            {
                                Pid = Pid + 1;
                                var icon = DriverIcons.DriverCategoryIcons.GetCategoryIcon(driver.Category, false, driver.GetCategoryId());
                                var node = new DriverTreeNode(driver.GetName(), icon, parent.Location, Pid, parent.GetGuid(), parent.IsChecked, true, false, 0);
                                node.parentNode = parent;
                                parent.Children.Add(node);

                                icon = null;
                                node = null;
                            }
                            catch (Exception ex)
                            {
                                bDP.yDo.YDJ("FillChild()| Inner 2 cTreeViewModel: " + ex.Message);
                            }
                        }
                        Pid = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("FillChild()| cTreeViewModel: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds leaf driver children to a category root from cqVA.pqVB.pqWC. The category is
        /// recovered from the root label: "Audio {5}" splits at '{' into "Audio ", is trimmed to
        /// "Audio", and is then compared in lowercase.
        /// </summary>
        public async Task FillChildDriverBackup(DriverTreeNode parent, int Pid)
        {
            try
            {
                string catname = parent.Name.Split(new char[] { '{' }).First().Trim();
                // Child guids are parent guid + 1000, incremented before each use, so root 2 gives
                // 1003, 1004, and so on.
                Pid = parent.GetGuid() + 1000;
                foreach (var driver in cqVA.pqVB.pqWC.Where(x => x.category.ToLower() == catname.ToLower()).Select(x => new DriverTree.DriverTreeEntry<string, int, int>(x.driverName, x.wS9B(), x.GetCategoryIndex())).ToList().Distinct())
                {
                    try
                    {
                        Pid = Pid + 1;
                        var icon = DriverIcons.DriverCategoryIcons.GetCategoryIcon("", false, driver.CatId);

                        // Children are built collapsed and marked as leaves, carry
                        // driver.driverKey as verlay, and take the parent's check state; the icon
                        // comes from the category index alone.
                        var node = new DriverTreeNode(driver.Name, icon, parent.Location, Pid, parent.GetGuid(), parent.IsChecked, false, true, driver.driverKey);
                        node.parentNode = parent;
                        parent.Children.Add(node);

                        icon = null;
                        node = null;
                    }
                    catch (Exception ex)
                    {
                        bDP.yDo.YDJ("FillChildDriverBackup()| cTreeViewModel Inner : " + ex.Message);
                    }
                }

                catname = string.Empty;
                Pid = 0;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("FillChild()| cTreeViewModel: " + ex.Message);
            }

        }

        // creates the tree using the repository
        public void SetTree()
        {
            try
            {
                // Root guids count up from 1, and every root has guidParent 0, which FillChild
                // reads as the location level.
                var Pid = 1;
                TreeNodes = new List<DriverTreeNode>();
                // With no restore data, a single selected placeholder node with guid 0 is shown
                // instead, and NoneFound is set to true.
                if (RestoreBackups.BackupDriverList.Drivers.Count > 0)
                {
                    // One root per distinct location string; the filter below compares locations
                    // exactly, while FillChild compares them in lowercase.
                    foreach (var location in RestoreBackups.BackupDriverList.Drivers.Select(x => x.GetLocation()).Distinct().ToList())
                    {
                        try
                        {
                            RestoreBackups.BackupDriverList.NoneFound = false;
                            // The label joins the creation time of the file at location, the
                            // number of distinct categories, a localized string and the driver
                            // count; 3 categories over 7 drivers ends in "(3 …) [7]".
                            var l = new System.IO.FileInfo(location);
                            var result = RestoreBackups.BackupDriverList.Drivers.Where(x => x.GetLocation() == location).ToList();
                            int cat = result.Select(x => x.Category).Distinct().Count();
                            int drivercount = result.Count;
                            var Name = string.Format("{0} ({1} {2}) [{3}]", l.CreationTime, cat, vqdk.IqdW.LoadString("IDS_DU_DRIVER"), drivercount);
                            var icon = new BitmapImage(new Uri("..\\Resources\\Latest\\driverRestore.png", UriKind.Relative));
                            var iconDelete = new BitmapImage(new Uri("..\\Resources\\Latest\\trash_icon.png", UriKind.Relative));
                            // Built expanded with guidParent 0, so its constructor fills the
                            // category children at once; the check state starts false.
                            RootNode = new DriverTreeNode(Name, icon, location, Pid, 0, false, true, false, 0, iconDelete);
                            TreeNodes.Add(RootNode);
                            // Re-links parentNode through the subtree that the constructor has
                            // just filled.
                            RootNode.Initialize();

                            Pid = Pid + 1;

                            icon = null;
                            iconDelete = null;
                            Name = string.Empty;
                            drivercount = 0;
                            cat = 0;
                            result = null;
                            l = null;
                        }
                        catch (Exception ex)
                        {
                            bDP.yDo.YDJ("UCDriverRestore | SetTree(1) | Exception - " + ex.Message);
                        }

                    }
                }
                else
                {
                    RestoreBackups.BackupDriverList.NoneFound = true;
                    // The placeholder is selected and collapsed, so no fill runs for it.
                    RootNode = new DriverTreeNode(vqdk.IqdW.LoadString("IDS_NO_DATA_FOUND"), null, "", 0, 0, false, false, false, 0, null, true);
                    TreeNodes.Add(RootNode);
                }

                Pid = 0;
            }
            catch (Exception ex)
            {
                // A null Drivers list throws at Count and ends up here, leaving TreeNodes empty.
                bDP.yDo.YDJ("UCDriverRestore | SetTree(2) | Exception - " + ex.Message);
            }

        }

        // creates the tree using the repository
        public void SetTreeDriverBackup()
        {
            try
            {
                var Pid = 1;
                BackupTreeNodes = new List<DriverTreeNode>();
                // One root per distinct (category, category index) key; the loop variable holds a
                // category key, not a location.
                foreach (var location in cqVA.pqVB.pqWC.Select(x => new DriverCategories.CategoryKey<string, int>(x.category, x.GetCategoryIndex())).Distinct().ToList())
                {
                    try
                    {
                        // This count matches category names exactly, while FillChildDriverBackup
                        // compares them in lowercase.
                        int count = cqVA.pqVB.pqWC.Where(x => x.category == location.CatName).Count();
                        var icon = DriverIcons.DriverCategoryIcons.GetCategoryIcon(location.CatName, false, location.CatId);
                        // The braces are escaped, so a category with 5 entries reads "Audio {5}",
                        // the form that FillChildDriverBackup splits.
                        var Name = string.Format("{0} {{{1}}}", location.CatName, count);
                        // Built expanded and marked as a leaf, with an empty location; its
                        // constructor fills children at once through whichever fill cqVA.pqVB.bqWO
                        // selects at that moment.
                        BackupRootNode = new DriverTreeNode(Name, icon, "", Pid, 0, false, true, true, 0);
                        BackupTreeNodes.Add(BackupRootNode);
                        BackupRootNode.Initialize();

                        Pid = Pid + 1;

                        count = 0;
                        icon = null;
                        Name = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        bDP.yDo.YDJ("UCDriverRestore | SetTreeDriverBackup Inner | Exception - " + ex.Message);
                    }

                }

                Pid = 0;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UCDriverRestore | SetTreeDriverBackup | Exception - " + ex.Message);
            }

        }

        /// <summary>
        /// Walks the subtree depth-first and points each child's parentNode at its holder, so check
        /// changes can reach ancestors.
        /// </summary>
        public void Initialize()
        {
            try
            {
                foreach (DriverTreeNode node in this.Children)
                {
                    node.parentNode = this;
                    node.Initialize();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Initialize()| cTreeViewModel: " + ex.Message);
            }
        }

        public DriverTreeNode Parent
        {
            get
            {
                DriverTreeNode _Parent = this.parentNode;
                return _Parent;
            }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public ImageSource Icon
        {
            get { return this.icon; }
            set { this.icon = value; }
        }

        public ImageSource IconDelete
        {
            get { return this.iconDelete; }
            set { this.iconDelete = value; }
        }

        public string Location
        {
            get { return this.location; }
            set { this.location = value; }
        }

        public int GetGuid()
        {
            return this.guid;
        }

        public void SetGuid(int value)
        {
            this.guid = value;
        }

        public bool GetIsLeaf()
        {
            return this.isLeaf;
        }

        public void SetIsLeaf(bool value)
        {
            this.isLeaf = value;
        }

        public int GetVerlay()
        {
            return this.verlay;
        }

        public void SetVerlay(int value)
        {
            this.verlay = value;
        }

        public int GetGuidParent()
        {
            return this.guidParent;
        }

        public void SetGuidParent(int value)
        {
            this.guidParent = value;
        }

        public ObservableCollection<DriverTreeNode> Children
        {
            get { return this.children; }
            set { this.children = value; }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }

            set
            {
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                // Only a true value on a node with no children triggers a fill. Collapsing keeps
                // the children, and a node whose fill added none is filled again on each expand.
                // The returned tasks are not awaited.
                if (value && this.Children.Count == 0)
                {
                    if (cqVA.pqVB.bqWO)
                        this.FillChildDriverBackup(this, 0);
                    else
                        this.FillChild(this, 0);
                }

                // Raises the notification only on an actual change.
                if (value != this.isExpanded)
                {
                    this.isExpanded = value;
                    NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        public bool? IsChecked
        {
            get
            {
                return this.isChecked;
            }

            // Stores the value and cascades it through SetIsChecked, which raises its own
            // IsChecked notice, so this node notifies twice.
            set
            {
                this.isChecked = value;
                this.SetIsChecked(value, true, true);
                NotifyPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Applies a check state to this node and, optionally, down to every descendant and up to
        /// the parent. Children are updated with updateParent false, so the cascade only goes down,
        /// and the upward pass starts once, from the node where the change began.
        /// </summary>
        private async void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            try
            {
                this.isChecked = value;

                // A null (indeterminate) value is never pushed down, so the children keep their
                // states.
                if (updateChildren && this.isChecked.HasValue)
                {
                    if (this.Children != null)
                    {
                        foreach (var child in this.Children)
                        {
                            // Children named "DummyChild" are skipped and keep their own state.
                            if (child.Name == "DummyChild") { continue; }
                            child.SetIsChecked(this.isChecked, true, false);
                        }
                    }
                }

                // The parent recomputes its state from its children, which calls SetIsChecked on
                // it and climbs level by level to the root.
                if (updateParent && this.parentNode != null)
                {
                    this.parentNode.VerifyCheckState();
                }
                NotifyPropertyChanged("IsChecked");

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UCDriverRestore | SetIsChecked(1) | Exception - " + ex.Message);
            }

        }

        /// <summary>
        /// Derives a tri-state from the children: if all are equal, the result is that value, and
        /// any difference gives null. For example, true, true, false gives null, while true, true
        /// gives true. The result is pushed back down, which leaves equal children unchanged, and
        /// then passed on to this node's parent.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? checkthis = null;
            for (int i = 0; i < this.Children.Count; i++)
            {
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    checkthis = current;
                }
                else if (checkthis != current)
                {
                    checkthis = null;
                    break;
                }
            }

            SetIsChecked(checkthis, true, true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="name">The name.</param>
        protected virtual void NotifyPropertyChanged(string name)
        {
            // PropertyChanged is null until something subscribes, so the event is raised only when
            // a handler exists.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
