/*
 * Converts OptionProfile enum constants into combo list items, each holding the constant, its
 * integer Value and a Text from Traduction. GetAll does this for every constant: it builds a
 * temporary item for Value and Text, adds those with AddNewItem and sets OptionProfile on the
 * returned item.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc
{
    public class OptionProfileItem : TradComboListItem
    {
        #region Properties

        private OptionProfile _OptionProfile;
        public OptionProfile OptionProfile
        {
            get { return this._OptionProfile; }
            set { this._OptionProfile = value; }
        }

        #endregion
        #region Constructors

        public OptionProfileItem()
        {

        }

        internal OptionProfileItem(OptionProfile optionProfile)
            : this()
        {
            this._OptionProfile = optionProfile;
            this.Value = (int)optionProfile;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(OptionProfile), optionProfile);
        }

        #endregion
    }
    public class OptionProfileCollection : TradComboList<OptionProfileItem>
    {
        #region Functions

        public static OptionProfileCollection GetAll()
        {
            OptionProfileCollection optionProfileCollection = new OptionProfileCollection();
            {
                foreach (OptionProfile optionProfile in Enum.GetValues(typeof(OptionProfile)))
                {
                    OptionProfileItem optionProfileItem = new OptionProfileItem(optionProfile);
                    // From here on, the variable refers to the item AddNewItem returned, and that
                    // is the object that receives OptionProfile on the next line.
                    optionProfileItem = optionProfileCollection.AddNewItem(optionProfileItem.Value, optionProfileItem.Text);
                    optionProfileItem.OptionProfile = optionProfile;
                }
            }
            return optionProfileCollection;
        }

        #endregion
    }
}
