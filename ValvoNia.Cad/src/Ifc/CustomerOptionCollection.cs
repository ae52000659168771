/*
 * Exposes CustomerOption enum constants as combo list items, each holding the constant, its
 * integer Value and a Text from Traduction.GetTradEnumKeyWord. GetAll walks every constant,
 * computes Value and Text through the internal constructor, adds them with AddNewItem and stores
 * the constant on each returned item.
 */
using System;
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class CustomerOptionItem : TradComboListItem
    {
        #region Properties

        private CustomerOption _CustomerOption;
        public CustomerOption CustomerOption
        {
            get { return this._CustomerOption; }
            set { this._CustomerOption = value; }
        }

        #endregion
        #region Constructors

        public CustomerOptionItem()
        {

        }

        internal CustomerOptionItem(CustomerOption customerOption)
            : this()
        {
            this._CustomerOption = customerOption;
            // Value and CustomerOption encode the same choice; for example, a constant whose
            // underlying value is 2 gives Value 2.
            this.Value = (int)customerOption;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(CustomerOption), customerOption);
        }

        #endregion
    }
    public class CustomerOptionCollection : TradComboList<CustomerOptionItem>
    {
        #region Functions

        public static CustomerOptionCollection GetAll()
        {
            CustomerOptionCollection customerOptionCollection = new CustomerOptionCollection();
            {
                foreach (CustomerOption customerOption in Enum.GetValues(typeof(CustomerOption)))
                {
                    CustomerOptionItem customerOptionItem = new CustomerOptionItem(customerOption);
                    customerOptionItem = customerOptionCollection.AddNewItem(customerOptionItem.Value, customerOptionItem.Text);
                    customerOptionItem.CustomerOption = customerOption;
                }
            }
            return customerOptionCollection;

        }

        #endregion
    }
}
