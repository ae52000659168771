namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetNestImage : fsresCommand {
        
        private fsresFileData _nestImage;
        
        private fsresGetNestImage_Remnant[] _remnant;

        /// <remarks/>
        public fsresFileData NestImage {
            get {
                return this._nestImage;
            }
            set {
                this._nestImage = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Remnant")]
        public fsresGetNestImage_Remnant[] Remnant {
            get {
                return this._remnant;
            }
            set {
                this._remnant = value;
            }
        }
    }
}
