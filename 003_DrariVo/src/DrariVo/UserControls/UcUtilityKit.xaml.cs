using System;
using System.Windows.Controls;
using hPGs;
using ieA;


namespace DrariVo.UserControls
{
    /// <summary>
    /// Class UcUtilityKit
    /// </summary>
    public partial class UcUtilityKit
    {
        #region General event definitions
        public yet logger = new yet();
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UcUtilityKit"/> class.
        /// </summary>
        public UcUtilityKit()
        {
            // InitializeComponent runs inside the try as well, so a failure there is only logged
            // and the constructor never throws. In that case the strings are never loaded.
            try
            {
                InitializeComponent();
                // This must follow InitializeComponent, because UKHeading and UKDescription are
                // null until it runs.
                loadStringsFromINI();
            }
            catch(Exception generalException)
            {
                logger.gek("UcUtilityKit() | Exception:",
                          generalException.Message);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the heading and description texts from the string table.
        /// </summary>
        public void loadStringsFromINI()
        {
            // If the heading lookup throws, the description is left unset and only the message is
            // logged.
            try
            {
                UKHeading.Text     = BPGj.LoadString("IDS_UK_HEADING");
                UKDescription.Text = BPGj.LoadString("IDS_UK_DESCRIPTION");
            }
            catch(Exception generalException)
            {
                logger.gek("loadStringsFromINI() | Exception:",
                          generalException.Message);
            }
        }
        #endregion
    }
}
