using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInspectionTestSubjects : fsresCommand {
        
        private fsresGetInspectionTestSubjects_Part[] _parts;
        
        private fsresGetInspectionTestSubjects_Load[] _loads;
        
        private fsresGetInspectionTestSubjects_Employee[] _employees;
        
        private fsresFilters _filters;
        
        private fsresInputDisplayUnits _inputDisplayUnits;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Part", IsNullable=false)]
        public fsresGetInspectionTestSubjects_Part[] Parts {
            get {
                return this._parts;
            }
            set {
                this._parts = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Load", IsNullable=false)]
        public fsresGetInspectionTestSubjects_Load[] Loads {
            get {
                return this._loads;
            }
            set {
                this._loads = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Employee", IsNullable=false)]
        public fsresGetInspectionTestSubjects_Employee[] Employees {
            get {
                return this._employees;
            }
            set {
                this._employees = value;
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
        
        public fsresInputDisplayUnits InputDisplayUnits {
            get {
                return this._inputDisplayUnits;
            }
            set {
                this._inputDisplayUnits = value;
            }
        }
    }
}
