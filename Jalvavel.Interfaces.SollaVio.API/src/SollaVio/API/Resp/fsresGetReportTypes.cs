namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetReportTypes : fsresCommand {
        
        private string _reportGroup;
        
        private fsresGetReportTypes_DefaultOption[] _defaultOptions;
        
        private fsresGetReportTypes_ReportType[] _reportType;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ReportGroup {
            get {
                return this._reportGroup;
            }
            set {
                this._reportGroup = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DefaultOption", IsNullable=false)]
        public fsresGetReportTypes_DefaultOption[] DefaultOptions {
            get {
                return this._defaultOptions;
            }
            set {
                this._defaultOptions = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ReportType")]
        public fsresGetReportTypes_ReportType[] ReportType {
            get {
                return this._reportType;
            }
            set {
                this._reportType = value;
            }
        }
    }
}
