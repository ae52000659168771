namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus_Documents
    {
        
        private string _total;
        
        private string _outstanding;
        
        private string _overdue;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Total
        {
            get
            {
                return this._total;
            }
            set
            {
                this._total = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Outstanding
        {
            get
            {
                return this._outstanding;
            }
            set
            {
                this._outstanding = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Overdue
        {
            get
            {
                return this._overdue;
            }
            set
            {
                this._overdue = value;
            }
        }
    }
}
