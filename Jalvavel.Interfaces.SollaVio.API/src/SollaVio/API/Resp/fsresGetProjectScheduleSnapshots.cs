namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectScheduleSnapshots : fsresCommand {
        
        private fsresProjectSchedule_ProjectScheduleSnapshot[] _projectScheduleSnapshot;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProjectScheduleSnapshot")]
        public fsresProjectSchedule_ProjectScheduleSnapshot[] ProjectScheduleSnapshot {
            get {
                return this._projectScheduleSnapshot;
            }
            set {
                this._projectScheduleSnapshot = value;
            }
        }
    }
}
