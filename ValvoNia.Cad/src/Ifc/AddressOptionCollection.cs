/*
 * Maps AddressOption enum constants to combo list items that carry the constant, its integer Value
 * and a Text from Traduction. The internal constructor does the mapping. GetAll applies it to
 * every constant, hands Value and Text to AddNewItem, and copies the constant onto each item it
 * gets back.
 */
using System;
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class AddressOptionItem : TradComboListItem
    {
        #region Properties

        private AddressOption _AddressOption;
        public AddressOption AddressOption
        {
            get { return this._AddressOption; }
            set { this._AddressOption = value; }
        }

        #endregion
        #region Constructors

        public AddressOptionItem()
        {

        }

        internal AddressOptionItem(AddressOption addressOption)
            : this()
        {
            this._AddressOption = addressOption;
            this.Value = (int)addressOption;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(AddressOption), addressOption);
        }

        #endregion
    }
    public class AddressOptionCollection : TradComboList<AddressOptionItem>
    {
        #region Functions

        /// <summary>
        /// Constants come in Enum.GetValues order, which sorts by underlying value rather than by
        /// declaration order. An enum with no constants gives an empty collection.
        /// </summary>
        public static AddressOptionCollection GetAll()
        {
            AddressOptionCollection addressOptionCollection = new AddressOptionCollection();
            {
                foreach (AddressOption addressOption in Enum.GetValues(typeof(AddressOption)))
                {
                    AddressOptionItem addressOptionItem = new AddressOptionItem(addressOption);
                    addressOptionItem = addressOptionCollection.AddNewItem(addressOptionItem.Value, addressOptionItem.Text);
                    addressOptionItem.AddressOption = addressOption;
                }
            }
            return addressOptionCollection;
        }

        #endregion
    }
}
