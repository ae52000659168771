/*
 * Wraps ContractDescriptionOption enum constants as combo list items and collects them with
 * GetAll. Each item's Value is the constant cast to int, and its Text is looked up through
 * Traduction.GetTradEnumKeyWord for the enum type and constant. GetAll passes that pair to
 * AddNewItem and then sets ContractDescription on the returned item.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc
{
    public class ContractDescriptionItem : TradComboListItem
    {
        #region Properties

        private ContractDescriptionOption _ContractDescription;
        public ContractDescriptionOption ContractDescription
        {
            get { return this._ContractDescription; }
            set { this._ContractDescription = value; }
        }

        #endregion
        #region Constructors

        public ContractDescriptionItem()
        {

        }

        /// <summary>
        /// Only this constructor fills Value and Text. The public parameterless one leaves
        /// ContractDescription at the enum's zero value and leaves Value and Text as the base class
        /// sets them.
        /// </summary>
        internal ContractDescriptionItem(ContractDescriptionOption contractDescription)
            : this()
        {
            this._ContractDescription = contractDescription;
            this.Value = (int)contractDescription;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ContractDescriptionOption), contractDescription);
        }

        #endregion
    }
    public class ContractDescriptionCollection : TradComboList<ContractDescriptionItem>
    {
        #region Functions

        public static ContractDescriptionCollection GetAll()
        {
            ContractDescriptionCollection contractDescriptionCollection = new ContractDescriptionCollection();
            {
                foreach (ContractDescriptionOption contractDescription in Enum.GetValues(typeof(ContractDescriptionOption)))
                {
                    ContractDescriptionItem contractDescriptionItem = new ContractDescriptionItem(contractDescription);
                    // The item built on the previous line is dropped here, because its Value and
                    // Text are the only parts passed on.
                    contractDescriptionItem = contractDescriptionCollection.AddNewItem(contractDescriptionItem.Value, contractDescriptionItem.Text);
                    contractDescriptionItem.ContractDescription = contractDescription;
                }
            }
            return contractDescriptionCollection;
        }

        #endregion
    }
}
