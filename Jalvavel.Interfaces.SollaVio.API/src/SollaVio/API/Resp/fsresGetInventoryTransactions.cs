using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInventoryTransactions : fsresCommand {
        
        private string _lastTransactionID;
        
        private bool? _hasMoreTransactions;
        
        private fsresInventoryTransaction[] _inventoryTransaction;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LastTransactionID {
            get {
                return this._lastTransactionID;
            }
            set {
                this._lastTransactionID = value;
            }
        }
        
        public bool HasMoreTransactions {
            get {
                return ((bool)(this._hasMoreTransactions.GetValueOrDefault()));
            }
            set {
                this._hasMoreTransactions = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasMoreTransactionsSpecified {
            get {
                return this._hasMoreTransactions.HasValue;
            }
            set {
                if ((value == false)) {
                    this._hasMoreTransactions = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryTransaction")]
        public fsresInventoryTransaction[] InventoryTransaction {
            get {
                return this._inventoryTransaction;
            }
            set {
                this._inventoryTransaction = value;
            }
        }
    }
}
