namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetProjectStatus_MaterialStatus
    {
        
        private fsresGetProjectStatus_QuantityWeight _materialTotal;
        
        private fsresGetProjectStatus_QuantityWeight _tFS;
        
        private fsresGetProjectStatus_QuantityWeight _allocatedInStock;
        
        private fsresGetProjectStatus_QuantityWeight _allocatedOnOrder;
        
        private fsresGetProjectStatus_QuantityWeight _allocatedRequisition;
        
        private fsresGetProjectStatus_QuantityWeight _notAllocated;
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight MaterialTotal
        {
            get
            {
                return this._materialTotal;
            }
            set
            {
                this._materialTotal = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight TFS
        {
            get
            {
                return this._tFS;
            }
            set
            {
                this._tFS = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight AllocatedInStock
        {
            get
            {
                return this._allocatedInStock;
            }
            set
            {
                this._allocatedInStock = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight AllocatedOnOrder
        {
            get
            {
                return this._allocatedOnOrder;
            }
            set
            {
                this._allocatedOnOrder = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight AllocatedRequisition
        {
            get
            {
                return this._allocatedRequisition;
            }
            set
            {
                this._allocatedRequisition = value;
            }
        }
        
        /// <remarks/>
        public fsresGetProjectStatus_QuantityWeight NotAllocated
        {
            get
            {
                return this._notAllocated;
            }
            set
            {
                this._notAllocated = value;
            }
        }
    }
}
