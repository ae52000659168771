/*
 * Combo list entry holding a ProductNameOption together with its Value and Text for display.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductNameOptionItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private ProductNameOption _ProductName;
        #endregion

        #region Public Properties
        public ProductNameOption ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        #endregion

        #region Constructors

        public ProductNameOptionItem()
            : base()
        {
            
        }

        #region Constructors
        /// <summary>
        /// Value is the underlying integer of the enum and Text its translated keyword, so at
        /// construction the item's Value, Text and ProductName all describe the member passed in.
        /// </summary>
        internal ProductNameOptionItem(ProductNameOption productName)
            : this()
        {
            _ProductName = productName;
            Value = (int)productName;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ProductNameOption), productName);
        }
        #endregion


        #endregion
    }
}
