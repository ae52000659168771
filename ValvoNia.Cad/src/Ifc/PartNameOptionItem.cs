/*
 * Combo list entry that carries a PartNameOption next to its integer Value and translated Text.
 */
namespace ValvoNia.Cad.Ifc
{
    public class PartNameOptionItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private PartNameOption _PartName;
        #endregion

        #region Public Properties
        public PartNameOption PartName
        {
            get { return _PartName; }
            set { _PartName = value; }
        }

        #endregion

        #region Constructors

        public PartNameOptionItem()
            : base()
        {

        }

        #region Constructors
        /// <summary>
        /// Value is the enum cast to int, so a member with underlying value 5 gets Value 5, and
        /// Text comes from the translation lookup for that enum member.
        /// </summary>
        internal PartNameOptionItem(PartNameOption partName)
            : this()
        {
            _PartName = partName;
            Value = (int)partName;
            Text =ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(PartNameOption), partName);
        }



        #endregion

        #endregion
    }
}
