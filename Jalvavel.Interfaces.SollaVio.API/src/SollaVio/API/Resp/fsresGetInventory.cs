using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInventory : fsresCommand {
        
        private string _lastTransactionID;
        
        private fsresFilters[] _filters;
        
        private fsresInventoryRecord[] _inventoryRecord;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LastTransactionID {
            get {
                return this._lastTransactionID;
            }
            set {
                this._lastTransactionID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Filters")]
        public fsresFilters[] Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryRecord")]
        public fsresInventoryRecord[] InventoryRecord {
            get {
                return this._inventoryRecord;
            }
            set {
                this._inventoryRecord = value;
            }
        }
    }
}
