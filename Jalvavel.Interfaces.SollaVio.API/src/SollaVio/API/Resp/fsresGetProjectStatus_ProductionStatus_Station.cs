namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus_ProductionStatus_Station
    {
        
        private string _stationName;
        
        private fsresGetProjectStatus_QuantityWeight _required;
        
        private fsresGetProjectStatus_QuantityWeight _completed;
        
        private fsresGetProjectStatus_QuantityWeight _remaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string StationName
        {
            get
            {
                return this._stationName;
            }
            set
            {
                this._stationName = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight Required
        {
            get
            {
                return this._required;
            }
            set
            {
                this._required = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight Completed
        {
            get
            {
                return this._completed;
            }
            set
            {
                this._completed = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight Remaining
        {
            get
            {
                return this._remaining;
            }
            set
            {
                this._remaining = value;
            }
        }
    }
}
