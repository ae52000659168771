/*
 * Combo list entry tying a ProductDescriptionOption to the Value and Text members of
 * TradComboListItem.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductDescriptionOptionItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private ProductDescriptionOption _ProductDescription;
        #endregion

        #region Public Properties
        public ProductDescriptionOption ProductDescription
        {
            get { return _ProductDescription; }
            set { _ProductDescription = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves ProductDescription at the enum's default value until the property is set.
        /// </summary>
        public ProductDescriptionOptionItem()
            : base()
        {
  
        }

        #region Constructors
        /// <summary>
        /// Sets the enum first, then Value as its integer cast and Text as its translated keyword,
        /// so all three describe the same member.
        /// </summary>
        internal ProductDescriptionOptionItem(ProductDescriptionOption productDescription)
            : this()
        {
            _ProductDescription = productDescription;
            Value = (int)productDescription;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ProductDescriptionOption), productDescription);
        }


        #endregion

        #endregion
 
    }
}
