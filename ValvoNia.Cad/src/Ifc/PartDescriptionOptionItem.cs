/*
 * Holds a PartDescriptionOption together with the combo Value and Text inherited from
 * TradComboListItem.
 */
namespace ValvoNia.Cad.Ifc
{
    public class PartDescriptionOptionItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private PartDescriptionOption _PartDescription;
        #endregion

        #region Public Properties
        public PartDescriptionOption PartDescription
        {
            get { return _PartDescription; }
            set
            {
                _PartDescription = value;
            }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Leaves PartDescription at the enum's default value until the setter is used.
        /// </summary>
        public PartDescriptionOptionItem()
            : base()
        {
        
        }
    
        #region Constructors
        /// <summary>
        /// Keeps the three views consistent: Value is the enum cast to int and Text is its
        /// translated keyword, so both follow the enum passed in.
        /// </summary>
        internal PartDescriptionOptionItem(PartDescriptionOption partDescription)
            : this()
        {
            _PartDescription = partDescription;
            Value = (int)partDescription;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(PartDescriptionOption), partDescription);
        }


        #endregion

        #endregion
    }
}
