using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DrariVo.UserControls.Unregister
{
	/// <summary>
	/// Represents the user interface for a scan item in a user interface element.
	/// </summary>
	
	public class ScanItemsUnregister : UserControl, IComponentConnector
	{
		/// <summary>
		/// Represents an element for displaying images inside a scan item in a graphical user interface.
		/// </summary>
		
		public Image ItemImage;

		/// <summary>
		/// Represents a scan item with a name in a user interface control.
		/// </summary>
		public TextBlock ItemName;

        internal Image proIcon;

        public TextBlock TxtScanNotPer;

        /// <summary>
        /// Represents the control for displaying item name details in a user control.
        /// </summary>
		public TextBlock ItemNameDetails;

		/// <summary>
		/// Represents a control responsible for indicating highly recommended items.
		/// </summary>

		internal Border HighlyReccomBorder;

        internal Image HighlyRecommendedInfoIcon;

        /// <summary>
        /// Represents an item that is considered highly recommended in a user interface.
        /// </summary>
        internal TextBlock HighlyRecommended;

		public TextBlock LinkUnlockPro;

		internal Image IconUnlockPro;

		private bool _contentLoaded;

		public ScanItemsUnregister()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Loads the XAML layout of this control once.
		/// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			bool contentLoaded = this._contentLoaded;
			if (!contentLoaded)
			{
				this._contentLoaded = true;
				Uri resourceLocator = new Uri("/DrariVo;component/usercontrols/ucscanitemsunregister.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		
		/// <summary>
		/// Connects the named elements of the layout to their fields by their ID.
		/// </summary>
		/// <param name="connectionId">The identifier of the element in the layout.</param>
		/// <param name="target">The element instance to connect.</param>
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
            int connectionId2 = connectionId;
            switch (connectionId2 - 1)
            {
                case 0:
                    this.ItemImage = (Image)target;
                    break;
                case 1:
                    this.ItemName = (TextBlock)target;
                    break;
                case 2:
                    this.proIcon = (Image)target;
                    break;
                case 3:
                    this.TxtScanNotPer = (TextBlock)target;
                    break;
                case 4:
                    this.ItemNameDetails = (TextBlock)target;
                    break;
                case 5:
                    this.HighlyReccomBorder = (Border)target;
                    break;
                case 6:
                    this.HighlyRecommendedInfoIcon = (Image)target;
                    break;
                case 7:
                    this.HighlyRecommended = (TextBlock)target;
                    break;
                case 8:
                    this.LinkUnlockPro = (TextBlock)target;
                    break;
                case 9:
                    this.IconUnlockPro = (Image)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
	}
}
