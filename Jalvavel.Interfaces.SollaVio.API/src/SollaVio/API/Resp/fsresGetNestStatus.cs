namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetNestStatus : fsresCommand {
        
        private fsresNestStatus[] _nestStatus;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NestStatus")]
        public fsresNestStatus[] NestStatus {
            get {
                return this._nestStatus;
            }
            set {
                this._nestStatus = value;
            }
        }
    }
}
