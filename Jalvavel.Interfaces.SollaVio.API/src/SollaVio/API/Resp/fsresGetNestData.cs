namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetNestData : fsresCommand {
        
        private fsresNestDataFile[] _nestDataFile;
        
        private fsresFileData _zippedNestFiles;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NestDataFile")]
        public fsresNestDataFile[] NestDataFile {
            get {
                return this._nestDataFile;
            }
            set {
                this._nestDataFile = value;
            }
        }

        /// <remarks/>
        public fsresFileData ZippedNestFiles {
            get {
                return this._zippedNestFiles;
            }
            set {
                this._zippedNestFiles = value;
            }
        }
    }
}
