using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresExportProjectSchedule : fsresCommand {
        
        private string _exportFilename;
        
        private fsresFileData _exportFile;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ExportFilename {
            get {
                return this._exportFilename;
            }
            set {
                this._exportFilename = value;
            }
        }
        
        public fsresFileData ExportFile {
            get {
                return this._exportFile;
            }
            set {
                this._exportFile = value;
            }
        }
    }
}
