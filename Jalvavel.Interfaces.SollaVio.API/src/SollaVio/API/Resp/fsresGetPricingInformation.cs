namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetPricingInformation : fsresCommand {
        
        private fsresFilters[] _filters;

        private fsresAvailableMaterial[] _availableMaterial;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Filters")]
        public fsresFilters[] Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("AvailableMaterial")]
        public fsresAvailableMaterial[] AvailableMaterial {
            get {
                return this._availableMaterial;
            }
            set {
                this._availableMaterial = value;
            }
        }

    }
}
