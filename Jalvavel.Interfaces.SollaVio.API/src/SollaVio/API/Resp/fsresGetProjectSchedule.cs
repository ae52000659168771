namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectSchedule : fsresCommand {
        
        private fsresProjectSchedule_ProjectScheduleBaselinePlan _projectScheduleBaselinePlan;
        
        private fsresProjectSchedule_ProjectScheduleSnapshot _projectScheduleSnapshot;
        
        private fsresProjectSchedule_ProjectScheduleBreakdownElement[] _projectScheduleBreakdownElements;
        
        private fsresProjectSchedule_ProjectScheduleTask[] _projectScheduleTasks;
        
        private fsresProjectSchedule_ProjectScheduleTaskLink[] _projectScheduleTaskLinks;

        /// <remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlan ProjectScheduleBaselinePlan {
            get {
                return this._projectScheduleBaselinePlan;
            }
            set {
                this._projectScheduleBaselinePlan = value;
            }
        }
        
        /// <remarks/>
        public fsresProjectSchedule_ProjectScheduleSnapshot ProjectScheduleSnapshot {
            get {
                return this._projectScheduleSnapshot;
            }
            set {
                this._projectScheduleSnapshot = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectScheduleBreakdownElement", IsNullable=false)]
        public fsresProjectSchedule_ProjectScheduleBreakdownElement[] ProjectScheduleBreakdownElements {
            get {
                return this._projectScheduleBreakdownElements;
            }
            set {
                this._projectScheduleBreakdownElements = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectScheduleTask", IsNullable=false)]
        public fsresProjectSchedule_ProjectScheduleTask[] ProjectScheduleTasks {
            get {
                return this._projectScheduleTasks;
            }
            set {
                this._projectScheduleTasks = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectScheduleTaskLink", IsNullable=false)]
        public fsresProjectSchedule_ProjectScheduleTaskLink[] ProjectScheduleTaskLinks {
            get {
                return this._projectScheduleTaskLinks;
            }
            set {
                this._projectScheduleTaskLinks = value;
            }
        }
    }
}
