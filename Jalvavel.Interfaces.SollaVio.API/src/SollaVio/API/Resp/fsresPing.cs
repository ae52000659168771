namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresPing : fsresCommand {
        
        private string _idleTimeout;
        
        private string _secondsBeforeIdleTimeout;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string IdleTimeout {
            get {
                return this._idleTimeout;
            }
            set {
                this._idleTimeout = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SecondsBeforeIdleTimeout {
            get {
                return this._secondsBeforeIdleTimeout;
            }
            set {
                this._secondsBeforeIdleTimeout = value;
            }
        }
    }
}
