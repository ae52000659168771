namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetPurchaseOrderInformationTransactions : fsresCommand {
        
        private string _lastLogID;
        
        private fsresPurchaseOrderInformationTransaction[] _purchaseOrderInformationTransaction;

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
        [System.Xml.Serialization.XmlElementAttribute("PurchaseOrderInformationTransaction")]
        public fsresPurchaseOrderInformationTransaction[] PurchaseOrderInformationTransaction {
            get {
                return this._purchaseOrderInformationTransaction;
            }
            set {
                this._purchaseOrderInformationTransaction = value;
            }
        }
    }
}
