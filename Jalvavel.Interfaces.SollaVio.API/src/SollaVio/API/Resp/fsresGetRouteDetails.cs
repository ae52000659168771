namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetRouteDetails : fsresCommand {
        
        private string _route;
        
        private string _description;
        
        private fsresGetRouteDetails_RouteStation[] _routeStation;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Route {
            get {
                return this._route;
            }
            set {
                this._route = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._description;
            }
            set {
                this._description = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RouteStation")]
        public fsresGetRouteDetails_RouteStation[] RouteStation {
            get {
                return this._routeStation;
            }
            set {
                this._routeStation = value;
            }
        }
    }
}
