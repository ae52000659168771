namespace Jalvavel.Interfaces.SollaVio.API.Resp
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_Item_ShippingDestination
    {

        private fsresGetProductionShippingStatus_Item_ShippingDestinationShipStatus _shipStatus;

        private string[] _loadNumber;

        private fsresGetProductionShippingStatus_Item_ShippingDestinationReturnStatus _returnStatus;

        public fsresGetProductionShippingStatus_Item_ShippingDestinationShipStatus ShipStatus
        {
            get
            {
                return this._shipStatus;
            }
            set
            {
                this._shipStatus = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("LoadNumber", DataType="integer")]
        public string[] LoadNumber
        {
            get
            {
                return this._loadNumber;
            }
            set
            {
                this._loadNumber = value;
            }
        }

        public fsresGetProductionShippingStatus_Item_ShippingDestinationReturnStatus ReturnStatus
        {
            get
            {
                return this._returnStatus;
            }
            set
            {
                this._returnStatus = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_Item_ShippingDestinationShipStatus
    {

        private string _index;

        private string _total;

        private string _completed;

        private System.DateTime _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Completed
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

        [System.Xml.Serialization.XmlTextAttribute(DataType="date")]
        public System.DateTime Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_Item_ShippingDestinationReturnStatus
    {

        private string _total;

        private string _completed;

        private System.DateTime _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Completed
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

        [System.Xml.Serialization.XmlTextAttribute(DataType="date")]
        public System.DateTime Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_Item
    {

        private fsresGetProductionShippingStatus_ItemField[] _field;

        private string _assemblyQuantity;

        private string _quantity;

        private fsDecimalWithUOM _weight;

        private fsDecimalWithUOM _grossWeight;

        private fsresGetProductionShippingStatus_ItemTFSStatus _tFSStatus;

        private fsresGetProductionShippingStatus_ItemProductionStatus[] _productionStatus;

        private fsresGetProductionShippingStatus_Item_ShippingDestination[] _shippingDestination;

        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public fsresGetProductionShippingStatus_ItemField[] Field
        {
            get
            {
                return this._field;
            }
            set
            {
                this._field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AssemblyQuantity
        {
            get
            {
                return this._assemblyQuantity;
            }
            set
            {
                this._assemblyQuantity = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity = value;
            }
        }

        public fsDecimalWithUOM Weight
        {
            get
            {
                return this._weight;
            }
            set
            {
                this._weight = value;
            }
        }

        public fsDecimalWithUOM GrossWeight
        {
            get
            {
                return this._grossWeight;
            }
            set
            {
                this._grossWeight = value;
            }
        }

        public fsresGetProductionShippingStatus_ItemTFSStatus TFSStatus
        {
            get
            {
                return this._tFSStatus;
            }
            set
            {
                this._tFSStatus = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ProductionStatus")]
        public fsresGetProductionShippingStatus_ItemProductionStatus[] ProductionStatus
        {
            get
            {
                return this._productionStatus;
            }
            set
            {
                this._productionStatus = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ShippingDestination")]
        public fsresGetProductionShippingStatus_Item_ShippingDestination[] ShippingDestination
        {
            get
            {
                return this._shippingDestination;
            }
            set
            {
                this._shippingDestination = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_ItemField
    {

        private string _index;

        private string _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_ItemTFSStatus
    {

        private string _total;

        private string _completed;

        private System.DateTime _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Completed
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

        [System.Xml.Serialization.XmlTextAttribute(DataType="date")]
        public System.DateTime Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionShippingStatus_ItemProductionStatus
    {

        private string _index;

        private string _total;

        private string _completed;

        private System.DateTime _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Completed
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

        [System.Xml.Serialization.XmlTextAttribute(DataType="date")]
        public System.DateTime Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionControlJobs_JobGroups
    {

        private string _filterGroupName;

        private string _filterGroupName2;

        private string[] _groupName;

        private string[] _groupName2;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FilterGroupName
        {
            get
            {
                return this._filterGroupName;
            }
            set
            {
                this._filterGroupName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FilterGroupName2
        {
            get
            {
                return this._filterGroupName2;
            }
            set
            {
                this._filterGroupName2 = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GroupName", DataType="token")]
        public string[] GroupName
        {
            get
            {
                return this._groupName;
            }
            set
            {
                this._groupName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GroupName2", DataType="token")]
        public string[] GroupName2
        {
            get
            {
                return this._groupName2;
            }
            set
            {
                this._groupName2 = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetProductionControlJobs_ProductionControlJob
    {

        private string _productionControlID;

        private string _jobNumber;

        private string _jobDescription;

        private string _jobLocation;

        private string _groupName;

        private string _groupName2;

        private string _numberCutLists;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID
        {
            get
            {
                return this._productionControlID;
            }
            set
            {
                this._productionControlID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber
        {
            get
            {
                return this._jobNumber;
            }
            set
            {
                this._jobNumber = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobDescription
        {
            get
            {
                return this._jobDescription;
            }
            set
            {
                this._jobDescription = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobLocation
        {
            get
            {
                return this._jobLocation;
            }
            set
            {
                this._jobLocation = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName
        {
            get
            {
                return this._groupName;
            }
            set
            {
                this._groupName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName2
        {
            get
            {
                return this._groupName2;
            }
            set
            {
                this._groupName2 = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NumberCutLists
        {
            get
            {
                return this._numberCutLists;
            }
            set
            {
                this._numberCutLists = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresProductionControlJobInformationTransaction
    {

        private fsresProductionControlJobInformationTransactionTransactionType _transactionType;

        private fsresProductionControlJobInformation _oldProductionControlJobInformation;

        private fsresProductionControlJobInformation _newProductionControlJobInformation;

        public fsresProductionControlJobInformationTransactionTransactionType TransactionType
        {
            get
            {
                return this._transactionType;
            }
            set
            {
                this._transactionType = value;
            }
        }

        public fsresProductionControlJobInformation OldProductionControlJobInformation
        {
            get
            {
                return this._oldProductionControlJobInformation;
            }
            set
            {
                this._oldProductionControlJobInformation = value;
            }
        }

        public fsresProductionControlJobInformation NewProductionControlJobInformation
        {
            get
            {
                return this._newProductionControlJobInformation;
            }
            set
            {
                this._newProductionControlJobInformation = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresProductionControlJobInformation
    {

        private string _productionControlID;

        private string _jobNumber;

        private string _jobDescription;

        private string _jobLocation;

        private System.Nullable<System.DateTime> _jobDate;

        private System.Nullable<System.DateTime> _shippingDate;

        private string _notes;

        private string _shippingNotes;

        private string _groupName;

        private string _groupName2;

        private fsresCompanyData _soldTo;

        private fsresCompanyData _shipTo;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID
        {
            get
            {
                return this._productionControlID;
            }
            set
            {
                this._productionControlID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber
        {
            get
            {
                return this._jobNumber;
            }
            set
            {
                this._jobNumber = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobDescription
        {
            get
            {
                return this._jobDescription;
            }
            set
            {
                this._jobDescription = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobLocation
        {
            get
            {
                return this._jobLocation;
            }
            set
            {
                this._jobLocation = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime JobDate
        {
            get
            {
                if ((this._jobDate.HasValue == true))
                {
                    return this._jobDate.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this._jobDate = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JobDateSpecified
        {
            get
            {
                return this._jobDate.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._jobDate = default(System.Nullable<System.DateTime>);
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ShippingDate
        {
            get
            {
                if ((this._shippingDate.HasValue == true))
                {
                    return this._shippingDate.Value;
                }
                else
                {
                    return default(System.DateTime);
                }
            }
            set
            {
                this._shippingDate = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingDateSpecified
        {
            get
            {
                return this._shippingDate.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._shippingDate = default(System.Nullable<System.DateTime>);
                }
            }
        }

        public string Notes
        {
            get
            {
                return this._notes;
            }
            set
            {
                this._notes = value;
            }
        }

        public string ShippingNotes
        {
            get
            {
                return this._shippingNotes;
            }
            set
            {
                this._shippingNotes = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName
        {
            get
            {
                return this._groupName;
            }
            set
            {
                this._groupName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string GroupName2
        {
            get
            {
                return this._groupName2;
            }
            set
            {
                this._groupName2 = value;
            }
        }

        public fsresCompanyData SoldTo
        {
            get
            {
                return this._soldTo;
            }
            set
            {
                this._soldTo = value;
            }
        }

        public fsresCompanyData ShipTo
        {
            get
            {
                return this._shipTo;
            }
            set
            {
                this._shipTo = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresMaterialPrice
    {

        private fsDecimalWithUOM _width;

        private fsDecimalWithUOM _length;

        private fsCurrencyUnit _price;

        public fsDecimalWithUOM Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        public fsDecimalWithUOM Length
        {
            get
            {
                return this._length;
            }
            set
            {
                this._length = value;
            }
        }

        public fsCurrencyUnit Price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsCurrencyUnit : fsCurrency
    {

        private fsPriceUnits _units;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsPriceUnits Units
        {
            get
            {
                return this._units;
            }
            set
            {
                this._units = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsCurrencyUnit))]
    public class fsCurrency
    {

        private string _currency;

        private decimal _value;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string Currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                this._currency = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresAvailableMaterial
    {

        private string _supplierName;

        private string _shape;

        private string _grade;

        private fsDimensionsWithMetric _dimensions;

        private fsresMaterialPrice[] _materialPrice;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SupplierName
        {
            get
            {
                return this._supplierName;
            }
            set
            {
                this._supplierName = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                this._shape = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Grade
        {
            get
            {
                return this._grade;
            }
            set
            {
                this._grade = value;
            }
        }

        public fsDimensionsWithMetric Dimensions
        {
            get
            {
                return this._dimensions;
            }
            set
            {
                this._dimensions = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MaterialPrice")]
        public fsresMaterialPrice[] MaterialPrice
        {
            get
            {
                return this._materialPrice;
            }
            set
            {
                this._materialPrice = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresNestedRequisition
    {

        private string _requisitionNumber;

        private string _requisitionItemID;

        private string _shape;

        private string _grade;

        private fsDimensionsWithMetric _dimensions;

        private string _quantity;

        private fsDecimalWithUOM _width;

        private fsDecimalWithUOM _length;

        private string _datePromised;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RequisitionNumber
        {
            get
            {
                return this._requisitionNumber;
            }
            set
            {
                this._requisitionNumber = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RequisitionItemID
        {
            get
            {
                return this._requisitionItemID;
            }
            set
            {
                this._requisitionItemID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                this._shape = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Grade
        {
            get
            {
                return this._grade;
            }
            set
            {
                this._grade = value;
            }
        }

        public fsDimensionsWithMetric Dimensions
        {
            get
            {
                return this._dimensions;
            }
            set
            {
                this._dimensions = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity = value;
            }
        }

        public fsDecimalWithUOM Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        public fsDecimalWithUOM Length
        {
            get
            {
                return this._length;
            }
            set
            {
                this._length = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DatePromised
        {
            get
            {
                return this._datePromised;
            }
            set
            {
                this._datePromised = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresNestedInventory
    {

        private string _inventoryID;

        private string _shape;

        private string _grade;

        private fsDimensionsWithMetric _dimensions;

        private string _quantity;

        private fsDecimalWithUOM _width;

        private fsDecimalWithUOM _length;

        private string _location;

        private string _secondaryLocation;

        private string _heatNumber;

        private string _pONumber;

        private string _deliveryDate;

        private string _onOrder;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InventoryID
        {
            get
            {
                return this._inventoryID;
            }
            set
            {
                this._inventoryID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                this._shape = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Grade
        {
            get
            {
                return this._grade;
            }
            set
            {
                this._grade = value;
            }
        }

        public fsDimensionsWithMetric Dimensions
        {
            get
            {
                return this._dimensions;
            }
            set
            {
                this._dimensions = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity = value;
            }
        }

        public fsDecimalWithUOM Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        public fsDecimalWithUOM Length
        {
            get
            {
                return this._length;
            }
            set
            {
                this._length = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Location
        {
            get
            {
                return this._location;
            }
            set
            {
                this._location = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SecondaryLocation
        {
            get
            {
                return this._secondaryLocation;
            }
            set
            {
                this._secondaryLocation = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatNumber
        {
            get
            {
                return this._heatNumber;
            }
            set
            {
                this._heatNumber = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber
        {
            get
            {
                return this._pONumber;
            }
            set
            {
                this._pONumber = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DeliveryDate
        {
            get
            {
                return this._deliveryDate;
            }
            set
            {
                this._deliveryDate = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string OnOrder
        {
            get
            {
                return this._onOrder;
            }
            set
            {
                this._onOrder = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresNestStatus
    {

        private string _nestID;

        private string _totalQuantity;

        private fsresNestedInventory[] _nestedInventory;

        private fsresNestedRequisition[] _nestedRequisition;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NestID
        {
            get
            {
                return this._nestID;
            }
            set
            {
                this._nestID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TotalQuantity
        {
            get
            {
                return this._totalQuantity;
            }
            set
            {
                this._totalQuantity = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NestedInventory")]
        public fsresNestedInventory[] NestedInventory
        {
            get
            {
                return this._nestedInventory;
            }
            set
            {
                this._nestedInventory = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NestedRequisition")]
        public fsresNestedRequisition[] NestedRequisition
        {
            get
            {
                return this._nestedRequisition;
            }
            set
            {
                this._nestedRequisition = value;
            }
        }

        public string NUM_BON
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(NestID))
                {
                    var v = NestID.Split(new[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
                    return v.Length == 2 ? v[0].TrimStart('0').Trim() : "";
                }
                return "";
            }
        }

        public string BAR_ID
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(NestID))
                {
                    var v = NestID.Split(new[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
                    return v.Length == 2 ? v[1].TrimStart('0').Trim() : v[0].TrimStart('0').Trim();
                }
                return null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetNestImage_Remnant
    {

        private string _remnantName;

        private fsresFileData _remnantImage;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RemnantName
        {
            get
            {
                return this._remnantName;
            }
            set
            {
                this._remnantName = value;
            }
        }

        public fsresFileData RemnantImage
        {
            get
            {
                return this._remnantImage;
            }
            set
            {
                this._remnantImage = value;
            }
        }
    }
}
