namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresPrepareReportData : fsresCommand {
        
        private string _reportInstanceGUID;
        
        private string _reportInstanceID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ReportInstanceGUID {
            get {
                return this._reportInstanceGUID;
            }
            set {
                this._reportInstanceGUID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ReportInstanceID {
            get {
                return this._reportInstanceID;
            }
            set {
                this._reportInstanceID = value;
            }
        }
    }
}
