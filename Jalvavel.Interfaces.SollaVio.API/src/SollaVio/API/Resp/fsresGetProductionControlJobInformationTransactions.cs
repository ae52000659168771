namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionControlJobInformationTransactions : fsresCommand {
        
        private string _lastLogID;
        
        private fsresProductionControlJobInformationTransaction[] _productionControlJobInformationTransaction;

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
        [System.Xml.Serialization.XmlElementAttribute("ProductionControlJobInformationTransaction")]
        public fsresProductionControlJobInformationTransaction[] ProductionControlJobInformationTransaction {
            get {
                return this._productionControlJobInformationTransaction;
            }
            set {
                this._productionControlJobInformationTransaction = value;
            }
        }
    }
}
