/*
 * Combo list entry that pairs a MainPartOption with the integer Value and translated Text used for
 * display.
 */
namespace ValvoNia.Cad.Ifc
{
    public class MainPartItem : ValvoNia.Base.TradComboListItem
    {
        #region Private Fields
        private MainPartOption _MainPart;
        #endregion

        #region Public Properties
        public MainPartOption MainPart
        {
            get { return _MainPart; }
            set { _MainPart = value; }
        }


        #region Constructors

        public MainPartItem()
            : base()
        {

        }

        #region Constructors
        /// <summary>
        /// Value is the enum's underlying integer, so a member defined as 3 gives Value 3; Text is
        /// the translated keyword looked up by enum type and member.
        /// </summary>
        internal MainPartItem(MainPartOption mainPart)
            : this()
        {
            _MainPart = mainPart;
            Value = (int)mainPart;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(MainPartOption), mainPart);
        }

        #endregion

        #endregion

        #endregion
    }
}
