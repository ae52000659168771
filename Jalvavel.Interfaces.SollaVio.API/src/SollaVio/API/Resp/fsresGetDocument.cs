using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetDocument : fsresCommand {
        
        private fsresGetDocument_Document[] _document;
        
        [System.Xml.Serialization.XmlElementAttribute("Document")]
        public fsresGetDocument_Document[] Document {
            get {
                return this._document;
            }
            set {
                this._document = value;
            }
        }
    }
}
