namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresInspectionDocumentAdd : fsresCommand {
        
        private string _documentID;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DocumentID {
            get {
                return this._documentID;
            }
            set {
                this._documentID = value;
            }
        }
    }
}
