/*
 * Produces combo list items for FinishOption enum constants, with Value as the constant's integer
 * and Text from Traduction. GetAll derives Value and Text for every constant through the internal
 * constructor, passes them to AddNewItem and sets FinishOption on each item returned.
 */
using System;
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class FinishOptionItem : TradComboListItem
    {
        #region Properties

        private FinishOption _FinishOption;
        public FinishOption FinishOption
        {
            get { return this._FinishOption; }
            set { this._FinishOption = value; }
        }

        #endregion
        #region Constructors

        public FinishOptionItem()
        {

        }

        internal FinishOptionItem(FinishOption finishOption)
            : this()
        {
            this._FinishOption = finishOption;
            this.Value = (int)finishOption;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(FinishOption), finishOption);
        }

        #endregion
    }
    public class FinishOptionCollection : TradComboList<FinishOptionItem>
    {
        #region Functions

        public static FinishOptionCollection GetAll()
        {
            FinishOptionCollection finishOptionCollection = new FinishOptionCollection();
            {
                // If two constants share an underlying value, Enum.GetValues yields that value
                // once for each name, so AddNewItem is called twice with the same Value.
                foreach (FinishOption finishOption in Enum.GetValues(typeof(FinishOption)))
                {
                    FinishOptionItem finishOptionItem = new FinishOptionItem(finishOption);
                    finishOptionItem = finishOptionCollection.AddNewItem(finishOptionItem.Value, finishOptionItem.Text);
                    finishOptionItem.FinishOption = finishOption;
                }
            }
            return finishOptionCollection;
        }

        #endregion
    }
}
