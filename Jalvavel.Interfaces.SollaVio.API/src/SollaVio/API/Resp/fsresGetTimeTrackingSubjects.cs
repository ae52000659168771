namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetTimeTrackingSubjects : fsresCommand {
        
        private bool _allowDateEntryOnly;
        
        private bool _computeStartDateTime;
        
        private bool _computeEndDateTime;
        
        private bool _computeHours;
        
        private fsresGetTimeTrackingSubjects_Employees_Employee[] _employees;
        
        private fsresGetTimeTrackingSubjects_Tasks _tasks;
        
        private fsresGetTimeTrackingSubjects_Stations _stations;
        
        private fsresGetTimeTrackingSubjects_SubjectFields_SubjectField[] _subjectFields;
        
        public bool AllowDateEntryOnly {
            get {
                return this._allowDateEntryOnly;
            }
            set {
                this._allowDateEntryOnly = value;
            }
        }
        
        public bool ComputeStartDateTime {
            get {
                return this._computeStartDateTime;
            }
            set {
                this._computeStartDateTime = value;
            }
        }
        
        public bool ComputeEndDateTime {
            get {
                return this._computeEndDateTime;
            }
            set {
                this._computeEndDateTime = value;
            }
        }
        
        public bool ComputeHours {
            get {
                return this._computeHours;
            }
            set {
                this._computeHours = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Employee", IsNullable=false)]
        public fsresGetTimeTrackingSubjects_Employees_Employee[] Employees {
            get {
                return this._employees;
            }
            set {
                this._employees = value;
            }
        }
        
        public fsresGetTimeTrackingSubjects_Tasks Tasks {
            get {
                return this._tasks;
            }
            set {
                this._tasks = value;
            }
        }
        
        public fsresGetTimeTrackingSubjects_Stations Stations {
            get {
                return this._stations;
            }
            set {
                this._stations = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SubjectField", IsNullable=false)]
        public fsresGetTimeTrackingSubjects_SubjectFields_SubjectField[] SubjectFields {
            get {
                return this._subjectFields;
            }
            set {
                this._subjectFields = value;
            }
        }
    }
}
