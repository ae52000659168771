namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionControlJobInformation : fsresCommand {
        
        private string _lastLogID;
        
        private fsresProductionControlJobInformation[] _productionControlJobInformation;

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
        [System.Xml.Serialization.XmlElementAttribute("ProductionControlJobInformation")]
        public fsresProductionControlJobInformation[] ProductionControlJobInformation {
            get {
                return this._productionControlJobInformation;
            }
            set {
                this._productionControlJobInformation = value;
            }
        }
    }
}
