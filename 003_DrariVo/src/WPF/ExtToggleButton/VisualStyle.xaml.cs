/*
 * Builds fixed trees of labelled Node entries, each carrying an integer value, and keeps a
 * three-state check mark consistent across each tree. The static builders create a root, optional
 * group nodes and leaf nodes whose labels come from hPGs.BPGj.LoadString, then call
 * InitializeParent so every child points to its parent; upward updates depend on that link.
 * Setting IsChecked goes through reFlag, which pushes a definite true or false down to all
 * descendants and asks the parent to recompute through VerifyCheckState, giving null when its
 * children disagree. Every state change raises PropertyChanged for bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WPF.ExtToggleButton
{
    /// <summary>
    /// Simple ExtToggleButton with 3 states.
    /// </summary>
    public class Node : System.ComponentModel.INotifyPropertyChanged
    {
        /// Вложенные в один уровень выше элементы.
        private Node _parent;
        /// Список детей в иерархии элементов.
        private System.Collections.Generic.List<Node> _children;
        /// Изначальное состояние стиля 
        private bool _isInitiallySelected;
        /// Название сущности.
        private string _name;
        /// Информация по значению.
        private int _value;
        /// Заодно сохраняем в целочисленный тип - информацию по значению.
        private int _isValue;

        /// <summary>
        /// InitializeParent assigns this for every child. reFlag reads the backing field to notify
        /// the parent, so replacing it here redirects where upward updates go.
        /// </summary>
        public Node Parent
        {
            get { var result = _parent; return result; }
            set { _parent = value; }
        }

        /// <summary>
        /// Builds one root with four groups whose own value is 0 and leaves numbered 1 to 6. The
        /// variables i1, i3, i5 and i7 all reference the same root.Children list, so each Add
        /// appends another group to the root.
        /// </summary>
        public static System.Collections.Generic.List<Node> CreateJunkFilesNodes()
        {
            Node root = new Node(hPGs.BPGj.LoadString("IDS_STR_SETTINGS_JUNK_FILES"));

            // Only marks the root; IsChecked still starts at false for every node.
            root.IsInitiallySelected = true;

            var i1 = root.Children;

            Node i2 = new Node(hPGs.BPGj.LoadString("IDS_BACKUP_FILES_OF_PROGRAMS"), 00000);
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_BACKUPFILESOFWINDOWS"), 00001));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_DOWNLOADEDPROGRAMFILES"), 00002));
            i1.Add(i2);

            var i3 = root.Children;

            Node i4 = new Node(hPGs.BPGj.LoadString("IDS_HISTORY_LIST_OF_WINDOWS"), 00000);
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_RECENTLYUSEDPROGRAMSDOCUMENTSETTINGS"), 00003));
            i3.Add(i4);

            var i5 = root.Children;

            Node i6 = new Node(hPGs.BPGj.LoadString("IDS_REPORTS_TRANSCRIPT_OF_PROGRAMS"), 00000);
            i6.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_LOGFILESACTIVITYTRACES"), 00004));
            i5.Add(i6);

            var i7 = root.Children;
            Node i8 = new Node(hPGs.BPGj.LoadString("IDS_UNNECCESARY_FILES_OF_PROGRAMS"), 00000);
            i8.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_UNNECESSARYFILESDOTNET"), 00005));
            i8.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_UNNECESSARYFILESWPFFONT"), 00006));
            i7.Add(i8);

            // Must run after the whole tree is built: until it does, every _parent is null, so
            // ticking a leaf would not update its group or the root.
            root.InitializeParent();

            return new List<Node> { root };
        }


        public static System.Collections.Generic.List<Node> CreateSystemFilesNodes()
        {
            string vEcheFileExplorer = string.Empty;

            // Only the label of entry 13 depends on this check; its value is 13 either way.
            if (gPkG.GPkA.fPfw())
            {
                vEcheFileExplorer = hPGs.BPGj.LoadString("IDS_SEARCHAUTOCOMPLETE");
            }
            else
            {
                vEcheFileExplorer = hPGs.BPGj.LoadString("IDS_FINDANDSEARCHHISTORY");
            }

            Node root = new Node(hPGs.BPGj.LoadString("IDS_STR_SETTINGS_SYSTEM_FILES"));

            root.IsInitiallySelected = true;

            var i1 = root.Children;
            // Groups here use the one-argument constructor, so their Value is left at 0, like the
            // explicit zeros in the other builders.
            Node i2 = new Node(hPGs.BPGj.LoadString("IDS_START_MENU"));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_NETWORKPASSWORDS"), 00011));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_OTHEREXPLORERMRUS"), 00012));
            i2.Children.Add(new Node(vEcheFileExplorer, 00013));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_TASKBARJUMPLIST"), 00014));
            i1.Add(i2);

            var i3 = root.Children;
            Node i4 = new Node(hPGs.BPGj.LoadString("IDS_SYSTEM"));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_CHKDSKFILEFRAGMENTS"), 00015));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_CLIPBOARD"), 00016));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_DESKTOPSHORTCUTS"), 00017));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_DNSCACHE"), 00018));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_MEMORYDUMPS"), 00019));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_STARTMENUSHORTCUTS"), 00020));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_WINDOWSERRORREPORTING"), 00021));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_WINDOWSLOGFILES"), 00022));

            i3.Add(i4);

            root.InitializeParent();

            var fileResult = new List<Node> { root };

            return fileResult;
        }

        /// <summary>
        /// A flat tree: the four leaves, with values 7 to 10, sit directly under the root with no
        /// group level. The catch only rethrows, so any failure reaches the caller unchanged.
        /// </summary>
        public static System.Collections.Generic.List<Node> CreateTemporaryFilesNodes()
        {
            try
            {
                Node root = new Node(hPGs.BPGj.LoadString("IDS_WINDOW_TEMPORARY_FILES"));

                root.IsInitiallySelected = true;

                root.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_TEMPORARYFILES"), 00007));
                root.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_REPORTANDLOGFILES"), 00008));
                root.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_THUMBNAILCACHE"), 00009));
                root.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_OLDPREFETCHDATA"), 00010));

                root.InitializeParent();

                return new List<Node> { root };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Leaf values are the distinct powers of two from 1 to 8192, one each, so a sum of
        /// selected leaves identifies them uniquely. For example, ApplicationPath (2) plus Fonts
        /// (8) gives 10, which no other set of leaves produces.
        /// </summary>
        public static System.Collections.Generic.List<Node> CreateRegistryNodes()
        {
            Node root = new Node(hPGs.BPGj.LoadString("IDS_STR_SETTINGS_REGISTRYCLEANER"));
            root.IsInitiallySelected = true;

            var i1 = root.Children;
            Node i2 = new Node(hPGs.BPGj.LoadString("IDS_Reg_SystemRelatedIssues"), 0);
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_ApplicationPath"), 2));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_Fonts"), 8));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_HelpFile"), 16));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_SharedFiles"), 64));
            i2.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_DeepScan"), 4096));
            i1.Add(i2);


            var i3 = root.Children;
            Node i4 = new Node(hPGs.BPGj.LoadString("IDS_Reg_UserRelatedissues"), 0);
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_HistoryLists"), 32));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_Shortcuts"), 128));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_Sounds"), 512));
            i4.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_CurrentUser"), 8192));
            i3.Add(i4);


            var i5 = root.Children;
            Node i6 = new Node(hPGs.BPGj.LoadString("IDS_Reg_Com_And_Activex_Issues"), 0);
            i6.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_ActiveXandCom"), 1));
            i6.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_FileTypes"), 4));
            i5.Add(i6);


            var i7 = root.Children;
            Node i8 = new Node(hPGs.BPGj.LoadString("IDS_Reg_Startup_and_Unistall"), 0);
            i8.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_Start_Menu"), 1024));
            i8.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_StartupPrograms"), 2048));
            i8.Children.Add(new Node(hPGs.BPGj.LoadString("IDS_Reg_Add_RemovePrograms"), 256));
            i7.Add(i8);

            root.InitializeParent();
            return new List<Node> { root };
        }

        /// <summary>
        /// Создание новой сущности.
        /// </summary>
        /// <param name="name">
        /// Название.
        /// </param>
        private Node(string name)
        {
            this.Name = name;
            this.IsValue = 0;
            this.Children = new List<Node>();
        }

        /// <summary>
        /// Value and IsValue start with the same number; only IsValue raises a change notification
        /// when it is set later.
        /// </summary>
        private Node(string name, int value)
        {
            this.Name = name;
            this.Value = value;
            this.IsValue = value;
            this.Children = new List<Node>();

        }

        /// <summary>
        /// Первоначальная двух-значенная инициализация.
        /// </summary>
        /// <param name="name">
        /// Название.
        /// </param>
        /// <param name="isChecked">
        /// Выбран чекбокс или нет.
        /// </param>
        private Node(string name, int value, bool isChecked)
        {
            this.Name = name;
            this.Value = value;
            this.IsChecked = isChecked;
            this.IsValue = value;
            this.Children = new List<Node>();


        }

        /// <summary>
        /// Holds false, true or null; null means the node's children disagree.
        /// </summary>
        private System.Nullable<bool> _isChecked = false;

        /// <summary>
        /// Задать головного родителя.
        /// </summary>
        private void InitializeParent()
        {
            foreach (var child in Children)
            {
                child._parent = this;
                child.InitializeParent();
            }
        }

        public System.Collections.Generic.List<Node> Children
        {
            get { return _children; }
            set { _children = value; }
        }
        public bool IsInitiallySelected
        {
            get { return _isInitiallySelected; }
            private set { _isInitiallySelected = value; }
        }
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Unlike Value, setting this raises PropertyChanged for IsValue, so bindings to it
        /// refresh.
        /// </summary>
        public int IsValue
        {
            get { var result = _isValue; return result; }
            set
            {
                _isValue = value;
                Default("IsValue");
            }
        }

        /// <summary>
        /// Wraps an existing node as the single root of a list and links its descendants to their
        /// parents, the same final step the built-in builders take.
        /// </summary>
        public static System.Collections.Generic.List<Node> CreateTree(Node rootNode)
        {
            var tui9 = new List<Node>();
            tui9.Add(rootNode);
            rootNode.InitializeParent();
            return tui9;
        }

        private IEnumerable<Node> GetAllNodes(Node node)
        {
            var nodes = new List<Node>();

            CollectNodes(node, nodes);

            return nodes;
        }

        private void CollectNodes(Node node, IEnumerable<Node> nodes)
        {
        }


        /// <summary>
        /// Обработчик позиций в GUI. 
        /// Ключ, который отображает картину состояния позиций в GUI.
        /// Получить или Задать позиции.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                reFlag(value, true, true);
            }
        }

        /// <summary>
        /// Основной инструмент для работы со списком путем ограничения и инициализации параметров.
        /// Задать положение сущности в GUI.
        /// </summary>
        /// <param name="state">
        /// Состояние сущности в GUI.
        /// </param>
        /// <param name="descend">
        /// Спуск ?
        /// </param>
        /// <param name="Ahead">
        ///  Точное прямое соответствие ?
        /// </param>
        private void reFlag(System.Nullable<bool> state, bool descend, bool Ahead)
        {
            if (state != this._isChecked)
            {
                this._isChecked = state;
                // A mixed (null) state is not pushed down, so children keep their individual
                // values when a parent becomes indeterminate.
                if (descend && this._isChecked.HasValue)
                {
                    // Установить состояние в GUI всем вложенным сущностям.
                    this.Children.ForEach(this.ApplyStateToChild);
                }
                // Children updated from above receive Ahead false. Otherwise the first changed
                // child would make the parent re-evaluate while later siblings still held old
                // values, turning the parent null partway through its loop.
                if (Ahead && this._parent != null)
                {
                    // Задать состояние в GUI всем вложенным сущностям с рекурсией.
                    this._parent.VerifyCheckState();
                }
                // Raised after descendants and ancestors are updated, so each changed node reports
                // its own IsChecked once per change.
                Default("IsChecked");
            }
        }

        /// <summary>
        /// Главный обработчик неопределенного состояния корня в GUI.
        /// [[Рекомендованный вариант.]]
        /// Проанализировав всех детий, делается вывод о смешанном состоянии в GUI.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? state = null;
            for (int Aa = 0; Aa < this.Children.Count; ++Aa)
            {
                bool? nonNullState = this.Children[Aa].IsChecked;
                if (Aa == 0)
                {
                    state = nonNullState;
                }
                else if (state != nonNullState)
                {
                    state = null;
                    break;
                }
            }
            // descend is false so the computed summary never overwrites the children; Ahead stays
            // true so the result keeps climbing to the root.
            this.reFlag(state, false, true);
        }

        /// <summary>
        /// Отправка на диспетчер для события свойства ExtToggleButton.
        /// </summary>
        /// <param name="propertyName">
        /// Свойство.
        /// </param>
        private void Default(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used by reFlag's ForEach. Passing descend true carries the parent's definite state
        /// through all levels below, and Ahead false keeps the child from re-triggering the parent.
        /// </summary>
        private void ApplyStateToChild(Node child)
        {
            child.reFlag(this._isChecked, true, false);
        }

    }
}
