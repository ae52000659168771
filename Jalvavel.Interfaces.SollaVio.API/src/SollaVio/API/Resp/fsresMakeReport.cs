namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresMakeReport : fsresCommand {
        
        private string _reportInstanceGUID;
        
        private fsresFileData _reportFile;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ReportInstanceGUID {
            get {
                return this._reportInstanceGUID;
            }
            set {
                this._reportInstanceGUID = value;
            }
        }
        
        public fsresFileData ReportFile {
            get {
                return this._reportFile;
            }
            set {
                this._reportFile = value;
            }
        }
    }
}
