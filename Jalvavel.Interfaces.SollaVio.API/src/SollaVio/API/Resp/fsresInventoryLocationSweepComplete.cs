namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresInventoryLocationSweepComplete : fsresCommand {
        
        private string _inventoryLocationSweepID;
        
        private string _quantityNotFoundCancelled;
        
        private string _quantityRemainingMoved;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InventoryLocationSweepID {
            get {
                return this._inventoryLocationSweepID;
            }
            set {
                this._inventoryLocationSweepID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityNotFoundCancelled {
            get {
                return this._quantityNotFoundCancelled;
            }
            set {
                this._quantityNotFoundCancelled = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string QuantityRemainingMoved {
            get {
                return this._quantityRemainingMoved;
            }
            set {
                this._quantityRemainingMoved = value;
            }
        }
    }
}
