using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTestTypes : fsresCommand {
        
        private fsresInspectionTestType[] _inspectionTestType;
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTestType")]
        public fsresInspectionTestType[] InspectionTestType {
            get {
                return this._inspectionTestType;
            }
            set {
                this._inspectionTestType = value;
            }
        }
    }
}
