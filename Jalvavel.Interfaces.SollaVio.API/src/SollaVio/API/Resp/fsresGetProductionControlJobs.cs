namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProductionControlJobs : fsresCommand {
        
        private fsresGetProductionControlJobs_ProductionControlJob[] _productionControlJob;
        
        private fsresGetProductionControlJobs_JobGroups _jobGroups;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductionControlJob")]
        public fsresGetProductionControlJobs_ProductionControlJob[] ProductionControlJob {
            get {
                return this._productionControlJob;
            }
            set {
                this._productionControlJob = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProductionControlJobs_JobGroups JobGroups {
            get {
                return this._jobGroups;
            }
            set {
                this._jobGroups = value;
            }
        }
    }
}
