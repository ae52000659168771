namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectScheduleBaselinePlans : fsresCommand {
        
        private fsresProjectSchedule_ProjectScheduleBaselinePlan[] _projectScheduleBaselinePlan;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProjectScheduleBaselinePlan")]
        public fsresProjectSchedule_ProjectScheduleBaselinePlan[] ProjectScheduleBaselinePlan {
            get {
                return this._projectScheduleBaselinePlan;
            }
            set {
                this._projectScheduleBaselinePlan = value;
            }
        }
    }
}
