/*
 * Builds combo list items for ContractNameOption enum constants, each holding the constant, its
 * integer Value and a Text from Traduction. GetAll loops over every constant, derives Value and
 * Text through the internal constructor, adds them with AddNewItem and fills ContractName on the
 * item returned.
 */
using System;
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class ContractNameItem : TradComboListItem
    {
        #region Properties

        private ContractNameOption _ContractName;
        public ContractNameOption ContractName
        {
            get { return this._ContractName; }
            set { this._ContractName = value; }
        }

        #endregion
        #region Constructors

        public ContractNameItem()
        {

        }

        internal ContractNameItem(ContractNameOption contractName)
            : this()
        {
            this._ContractName = contractName;
            this.Value = (int)contractName;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ContractNameOption), contractName);
        }

        #endregion
    }
    public class ContractNameCollection : TradComboList<ContractNameItem>
    {
        #region Functions

        public static ContractNameCollection GetAll()
        {
            ContractNameCollection contractNameCollection = new ContractNameCollection();
            {
                foreach (ContractNameOption contractName in Enum.GetValues(typeof(ContractNameOption)))
                {
                    ContractNameItem contractNameItem = new ContractNameItem(contractName);
                    contractNameItem = contractNameCollection.AddNewItem(contractNameItem.Value, contractNameItem.Text);
                    // AddNewItem gets only an int and a string, so the ContractNameOption itself
                    // must be set here for callers that read ContractName rather than Value.
                    contractNameItem.ContractName = contractName;
                }
            }
            return contractNameCollection;
        }

        #endregion
    }
}
