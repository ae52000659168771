using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTestRecordsCondensed : fsresCommand {
        
        private fsresFilters _filters;
        
        private fsresGetInspectionTestRecordsCondensed_IncludedField[] _includedField;
        
        private fsresInspectionTestRecordCondensed[] _inspectionTestRecord;
        
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IncludedField")]
        public fsresGetInspectionTestRecordsCondensed_IncludedField[] IncludedField {
            get {
                return this._includedField;
            }
            set {
                this._includedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTestRecord")]
        public fsresInspectionTestRecordCondensed[] InspectionTestRecord {
            get {
                return this._inspectionTestRecord;
            }
            set {
                this._inspectionTestRecord = value;
            }
        }
    }
}
