using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetInventoryLocationSweeps : fsresCommand {
        
        private fsresInventoryLocationSweep[] _inventoryLocationSweep;
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryLocationSweep")]
        public fsresInventoryLocationSweep[] InventoryLocationSweep {
            get {
                return this._inventoryLocationSweep;
            }
            set {
                this._inventoryLocationSweep = value;
            }
        }
    }
}
