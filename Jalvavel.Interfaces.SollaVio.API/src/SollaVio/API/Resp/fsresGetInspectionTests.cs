using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTests : fsresCommand {
        
        private fsresInspectionTest[] _inspectionTest;
        
        private fsresInspectionTestLocation[] _inspectionTestLocations;
        
        private fsresInspector[] _inspectors;
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresInspectionTest[] InspectionTest {
            get {
                return this._inspectionTest;
            }
            set {
                this._inspectionTest = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("InspectionTestLocation", IsNullable=false)]
        public fsresInspectionTestLocation[] InspectionTestLocations {
            get {
                return this._inspectionTestLocations;
            }
            set {
                this._inspectionTestLocations = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Inspector", IsNullable=false)]
        public fsresInspector[] Inspectors {
            get {
                return this._inspectors;
            }
            set {
                this._inspectors = value;
            }
        }
    }
}
