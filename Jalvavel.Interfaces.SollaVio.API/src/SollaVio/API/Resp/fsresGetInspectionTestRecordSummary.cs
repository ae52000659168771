using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTestRecordSummary : fsresCommand {
        
        private fsresGetInspectionTestRecordSummary_InspectionTest[] _inspectionTest;
        
        private fsresFilters _filters;
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresGetInspectionTestRecordSummary_InspectionTest[] InspectionTest {
            get {
                return this._inspectionTest;
            }
            set {
                this._inspectionTest = value;
            }
        }
        
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
    }
}
