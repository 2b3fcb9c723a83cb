using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace ScanItemViews
{
	/// <summary>
	/// A user control containing UI elements to display and interact with scan item information.
	/// </summary>
	
	public class ucScanItems : UserControl, IComponentConnector
    {
        /// <summary>
        /// Represents the UI element to display images for a scan item.
        /// </summary>
        public Image ItemImage;

		/// <summary>
		/// Refers to the name of an item associated with a scan in the UI control.
		/// </summary>

		public TextBlock ItemName;

		/// <summary>
		/// Represents the UI element that displays the detailed name information of an item.
		/// </summary>

        public TextBlock ItemNameDetails;

		internal Image ScanningGif;

		/// <summary>
		/// Represents the UI element for displaying item details in a scan item control.
		/// </summary>

		public TextBlock ItemViewDetails;

		/// <summary>
		/// Represents the text block for viewing details related to the scan item.
		/// </summary>

		public TextBlock txtViewDetails;


        public TextBlock txtManualFix;

        internal Image proIcon;

        internal TextBlock TxtScanNotPer;

        internal Border HighlyReccomBorder;

        internal TextBlock LinkUnlockPro;

        internal Image IconUnlockPro;

        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the ScanItems class, setting up UI components and localization.
        /// </summary>
        public ucScanItems()
        {
            this.InitializeComponent();
            this.MultilingualChnages();
        }

        /// <summary>
        /// Adjusts UI control properties based on the current language setting to enhance multilingual support.
        /// </summary>
        public void MultilingualChnages()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        string text = gqNH.AqN5.rqZp().YqNf().ToLower();
                        if (text != null)
                        {
                            if (!(text == "ru"))
                            {
                                if (!(text == "fi"))
                                {
                                    if (!(text == "sv"))
                                    {
                                        if (!(text == "es"))
                                        {
                                            if (!(text == "ptbr"))
                                            {
                                                if (!(text == "nl"))
                                                {
                                                    if (!(text == "no"))
                                                    {
                                                        if (!(text == "ja"))
                                                        {
                                                            if (!(text == "it"))
                                                            {
                                                                if (!(text == "de"))
                                                                {
                                                                    if (!(text == "fr"))
                                                                    {
                                                                        if (text == "da")
                                                                        {
                                                                            this.txtManualFix.Margin = new Thickness(-25.0, 0.0, 0.0, 0.0);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        this.ItemNameDetails.VerticalAlignment = VerticalAlignment.Center;
                                                                        this.ItemNameDetails.LineHeight = 15.0;
                                                                        this.ItemNameDetails.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
                                                                        this.ItemNameDetails.Margin = new Thickness(10.0, 35.0, 0.0, 0.0);
                                                                        this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 12.0);
                                                                        this.txtManualFix.Margin = new Thickness(-15.0, 0.0, 0.0, 0.0);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 12.0);
                                                                    this.txtManualFix.Margin = new Thickness(-12.0, 0.0, 0.0, 0.0);
                                                                    this.txtViewDetails.Margin = new Thickness(48.0, 0.0, 0.0, 0.0);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 10.2);
                                                                this.txtManualFix.Margin = new Thickness(-20.0, 0.0, 0.0, 0.0);
                                                                this.txtViewDetails.Margin = new Thickness(44.0, 0.0, 0.0, 0.0);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        this.txtManualFix.Margin = new Thickness(-30.0, 0.0, 0.0, 0.0);
                                                    }
                                                }
                                                else
                                                {
                                                    this.txtViewDetails.Margin = new Thickness(35.0, 0.0, 0.0, 0.0);
                                                    this.txtManualFix.Margin = new Thickness(-35.0, 0.0, 0.0, 0.0);
                                                }
                                            }
                                            else
                                            {
                                                this.txtManualFix.Margin = new Thickness(-20.0, 0.0, 0.0, 0.0);
                                            }
                                        }
                                        else
                                        {
                                            this.txtViewDetails.Margin = new Thickness(44.0, 0.0, 0.0, 0.0);
                                            this.txtManualFix.Margin = new Thickness(-35.0, 0.0, 0.0, 0.0);
                                        }
                                    }
                                    else
                                    {
                                        this.txtManualFix.Margin = new Thickness(-25.0, 0.0, 0.0, 0.0);
                                        this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 11.0);
                                    }
                                }
                                else
                                {
                                    this.txtManualFix.Margin = new Thickness(-25.0, 0.0, 0.0, 0.0);
                                    this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 11.0);
                                }
                            }
                            else
                            {
                                this.txtManualFix.FontSize = (this.txtViewDetails.FontSize = 9.0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("MultilingualChnages() | Exception - " + ex.Message);
            }
        }

        private void txtViewDetails_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void ScanningGif_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Loads the XAML layout of this control once.
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			bool flag = this._contentLoaded;
			if (!flag)
			{
				this._contentLoaded = true;
				Uri resourceLocator = new Uri("/DrariVo;component/usercontrols/ucscanitems.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		/// <summary>
		/// Establishes a connection between UI elements and XAML components in a WPF application.
		/// </summary>
		/// <param name="connectionId">An identifier used to locate the specific UI element in the XAML file for the application.</param>
		/// <param name="target">The reference to the UI element that needs to be connected or bound to the code.</param>
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			int num = connectionId;
			switch (num - 1)
			{
			case 0:
				this.ItemImage = (Image)target;
				return;
			case 1:
				this.ItemName = (TextBlock)target;
				return;
			case 2:
				this.ItemNameDetails = (TextBlock)target;
				return;
			case 3:
				this.ScanningGif = (Image)target;
				this.ScanningGif.Loaded += ScanningGif_Loaded;
				return;
			case 4:
				this.ItemViewDetails = (TextBlock)target;
				return;
			case 5:
				this.txtViewDetails = (TextBlock)target;
				this.txtViewDetails.PreviewMouseDown += txtViewDetails_MouseDown;
				return;
			case 6:
				this.txtManualFix = (TextBlock)target;
				this.txtManualFix.PreviewMouseDown += txtViewDetails_MouseDown;
				return;
			case 7:
				this.proIcon = (Image)target;
				return;
			case 8:
				this.TxtScanNotPer = (TextBlock)target;
				return;
			case 9:
				this.HighlyReccomBorder = (Border)target;
				return;
			case 10:
				this.LinkUnlockPro = (TextBlock)target;
				return;
			case 11:
				this.IconUnlockPro = (Image)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}
	}
}
