using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInventorySummary : fsresCommand {
        
        private fsresFilters _filters;
        
        private fsresInputDisplayUnits _inputDisplayUnits;
        
        private fsresGetInventorySummarySummaryField[] _summaryField;
        
        private fsresGetInventorySummary_Summary[] _summary;
        
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        public fsresInputDisplayUnits InputDisplayUnits {
            get {
                return this._inputDisplayUnits;
            }
            set {
                this._inputDisplayUnits = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SummaryField")]
        public fsresGetInventorySummarySummaryField[] SummaryField {
            get {
                return this._summaryField;
            }
            set {
                this._summaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Summary")]
        public fsresGetInventorySummary_Summary[] Summary {
            get {
                return this._summary;
            }
            set {
                this._summary = value;
            }
        }
    }
}
