namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetPurchaseOrderInformation : fsresCommand {
        
        private string _lastLogID;
        
        private fsresPurchaseOrderInformation[] _purchaseOrderInformation;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LastLogID {
            get {
                return this._lastLogID;
            }
            set {
                this._lastLogID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PurchaseOrderInformation")]
        public fsresPurchaseOrderInformation[] PurchaseOrderInformation {
            get {
                return this._purchaseOrderInformation;
            }
            set {
                this._purchaseOrderInformation = value;
            }
        }
    }
}
