namespace DrariVo.UserControls
{
    public partial class UcUtilityKitProduct
    {
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UcUtilityKitProduct"/> class.
        /// </summary>
        public UcUtilityKitProduct()
        {
            // The named parts such as UKPTitle and UKPImage stay null until this runs.
            InitializeComponent();
        }
        #endregion
    }
}
