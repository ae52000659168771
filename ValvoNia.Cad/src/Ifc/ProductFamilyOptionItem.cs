/*
 * Combo list entry carrying a ProductFamilyOption beside its integer Value and translated Text.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductFamilyOptionItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private ProductFamilyOption _ProductFamily;
        #endregion

        #region Public Properties
        public ProductFamilyOption ProductFamily
        {
            get { return _ProductFamily; }
            set { _ProductFamily = value; }
        }

        #endregion

        #region Constructors

        public ProductFamilyOptionItem()
            : base()
        {
        
        }

        #region Constructors
        /// <summary>
        /// Value is the enum cast to int, so a member with underlying value 1 yields Value 1; Text
        /// is fetched by passing the enum type and member to the translation lookup.
        /// </summary>
        internal ProductFamilyOptionItem(ProductFamilyOption productFamily)
            : this()
        {
            _ProductFamily = productFamily;
            Value = (int)productFamily;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ProductFamilyOption), productFamily);
        }


        #endregion

        #endregion
    }
}
