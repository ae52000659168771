using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTestRecords : fsresCommand {
        
        private fsresFilters _filters;
        
        private fsresInspectionTest[] _inspectionTest;
        
        private fsresInspectionTest[] _latestVersionInspectionTest;
        
        private fsresInspectionTestRecord[] _inspectionTestRecord;
        
        private fsresInspectionTestLocation[] _inspectionTestLocations;
        
        private fsresInspector[] _inspections;
        
        public fsresFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresInspectionTest[] InspectionTest {
            get {
                return this._inspectionTest;
            }
            set {
                this._inspectionTest = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LatestVersionInspectionTest")]
        public fsresInspectionTest[] LatestVersionInspectionTest {
            get {
                return this._latestVersionInspectionTest;
            }
            set {
                this._latestVersionInspectionTest = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InspectionTestRecord")]
        public fsresInspectionTestRecord[] InspectionTestRecord {
            get {
                return this._inspectionTestRecord;
            }
            set {
                this._inspectionTestRecord = value;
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
        public fsresInspector[] Inspections {
            get {
                return this._inspections;
            }
            set {
                this._inspections = value;
            }
        }
    }
}
