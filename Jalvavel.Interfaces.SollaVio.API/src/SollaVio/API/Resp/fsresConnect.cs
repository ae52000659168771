using System;
namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresVersion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValTruck))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValStation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValJob))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValInventory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresValCutListItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresTFSManual))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresTFSCut))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresShopFloorSave))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresShip))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSetInstanceLocation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSetCutListItemNestID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSetAssemblyAssociation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSaveTimeTrackingRecord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSaveNest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSaveInspectionTestRecord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresSaveCNCFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresReturn))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresReceiveChecklistScan))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresReceiveASN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresReceive))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresPrepareReportData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresPing))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresMaxTruck))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresMakeReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresLoad))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryMove))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryLocationSweepScan))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryLocationSweepComplete))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryAuditScan))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryAuditSave))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInventoryAdd))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresIntermediateCompanyCodes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresInspectionDocumentAdd))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetTFSDetails))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetTimeTrackingSubjects))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetSubCategories))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetStations))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetSequences))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetRouteDetails))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetReportTypes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetPurchaseOrderInformationTransactions))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresPurchaseOrderInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetPurchaseOrderInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProjectStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProjectScheduleSnapshots))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProjectScheduleBaselinePlans))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProjectSchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProductionShippingStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProductionControlJobs))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProductionControlJobInformationTransactions))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetProductionControlJobInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetPricingInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetNestStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetNestImage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetNestData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetLots))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetLoads))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInventoryTransactions))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInventorySummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInventoryLocationSweeps))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInventory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTestTypes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTestSubjects))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTests))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTestRecordSummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTestRecordsCondensed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetInspectionTestRecords))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetDrawings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetDocument))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetCutList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetCategories))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetBillOfMaterials))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresGetAssemblies))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresExportProjectSchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresExportJobStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresExportJob))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresDeleteInspectionTestRecord))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresCreateInventoryLocationSweep))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresConnectRemote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresConnect))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresCNCData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresCloseRemote))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(fsresClose))]
    public partial class fsresCommand {
        
        private bool _successful;
        
        private string _errorMessage;
        
        /// <remarks/>
        public bool Successful {
            get {
                return this._successful;
            }
            set {
                this._successful = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ErrorMessage {
            get {
                return this._errorMessage;
            }
            set {
                this._errorMessage = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresCutPart {
        
        private string _jobNumber;
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _workPackageNumber;
        
        private string _quantity;
        
        private fsDecimalWithUOM _width;
        
        private fsDecimalWithUOM _length;
        
        private fsDecimalWithUOM _area;
        
        private string _approvalStatusCode;
        
        private string _approvalStatusPurpose;
        
        private string _route;
        
        private string _tFSStation;
        
        private string _trueShapeID;
        
        private string _cNCFileID;
        
        private string _cNCData;
        
        private bool _matchFilter;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MainMark {
            get {
                return this._mainMark;
            }
            set {
                this._mainMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PieceMark {
            get {
                return this._pieceMark;
            }
            set {
                this._pieceMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                this._sequence = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LotNumber {
            get {
                return this._lotNumber;
            }
            set {
                this._lotNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string WorkPackageNumber {
            get {
                return this._workPackageNumber;
            }
            set {
                this._workPackageNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM Width {
            get {
                return this._width;
            }
            set {
                this._width = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM Length {
            get {
                return this._length;
            }
            set {
                this._length = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM Area {
            get {
                return this._area;
            }
            set {
                this._area = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ApprovalStatusCode {
            get {
                return this._approvalStatusCode;
            }
            set {
                this._approvalStatusCode = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ApprovalStatusPurpose {
            get {
                return this._approvalStatusPurpose;
            }
            set {
                this._approvalStatusPurpose = value;
            }
        }
        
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
        public string TFSStation {
            get {
                return this._tFSStation;
            }
            set {
                this._tFSStation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TrueShapeID {
            get {
                return this._trueShapeID;
            }
            set {
                this._trueShapeID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CNCFileID {
            get {
                return this._cNCFileID;
            }
            set {
                this._cNCFileID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CNCData {
            get {
                return this._cNCData;
            }
            set {
                this._cNCData = value;
            }
        }
        
        /// <remarks/>
        public bool MatchFilter {
            get {
                return this._matchFilter;
            }
            set {
                this._matchFilter = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsDecimalWithUOM : IEquatable<fsDecimalWithUOM> {
        
        private fsUOM _uOM;
        
        private decimal _value;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM {
            get {
                return this._uOM;
            }
            set {
                this._uOM = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }

        public bool Equals(fsDecimalWithUOM other) {
            return other != null && _uOM == other._uOM && _value == other._value;
        }

        public override int GetHashCode()
        {
            return GetMM().GetHashCode();
        }

        public double GetMM()
        {

            double returnValue = 0;
            switch (this._uOM)
            {
                case fsUOM.@in:
                case fsUOM.IN:
                    returnValue = Convert.ToDouble(Convert.ToDecimal(_value)*25.4m);
                    break;
                case fsUOM.mm:
                case fsUOM.MM:
                    returnValue = Convert.ToDouble(_value);
                    break;

            }

            return returnValue;

        }
        public override string ToString()
        {
            return (string.Format("{0} {1}", this._value, this._uOM.ToString()));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresCutListItemAvailable {
        
        private string _quantity;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _location;
        
        private string _secondaryLocation;
        
        private string _partNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatNumber {
            get {
                return this._heatNumber;
            }
            set {
                this._heatNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatSerialNumber {
            get {
                return this._heatSerialNumber;
            }
            set {
                this._heatSerialNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return this._pONumber;
            }
            set {
                this._pONumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return this._billOfLadingNumber;
            }
            set {
                this._billOfLadingNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CountryOfOrigin {
            get {
                return this._countryOfOrigin;
            }
            set {
                this._countryOfOrigin = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Location {
            get {
                return this._location;
            }
            set {
                this._location = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SecondaryLocation {
            get {
                return this._secondaryLocation;
            }
            set {
                this._secondaryLocation = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PartNumber {
            get {
                return this._partNumber;
            }
            set {
                this._partNumber = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresTFSCut_CutPartSerialNumber {
        
        private string _instanceNumber;
        
        private string _serialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InstanceNumber {
            get {
                return this._instanceNumber;
            }
            set {
                this._instanceNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SerialNumber {
            get {
                return this._serialNumber;
            }
            set {
                this._serialNumber = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresTFSCut_CutPart {
        
        private string _jobNumber;
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private fsresTFSCut_CutPartSerialNumber[] _cutPartSerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MainMark {
            get {
                return this._mainMark;
            }
            set {
                this._mainMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PieceMark {
            get {
                return this._pieceMark;
            }
            set {
                this._pieceMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                this._sequence = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LotNumber {
            get {
                return this._lotNumber;
            }
            set {
                this._lotNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InstanceNumbers {
            get {
                return this._instanceNumbers;
            }
            set {
                this._instanceNumbers = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CutPartSerialNumber")]
        public fsresTFSCut_CutPartSerialNumber[] CutPartSerialNumber {
            get {
                return this._cutPartSerialNumber;
            }
            set {
                this._cutPartSerialNumber = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresMappingError {
        
        private string _nestID;
        
        private string _errorMessage;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NestID {
            get {
                return this._nestID;
            }
            set {
                this._nestID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ErrorMessage {
            get {
                return this._errorMessage;
            }
            set {
                this._errorMessage = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresNestError {
        
        private string _nestGUID;
        
        private string _errorMessage;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NestGUID {
            get {
                return this._nestGUID;
            }
            set {
                this._nestGUID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ErrorMessage {
            get {
                return this._errorMessage;
            }
            set {
                this._errorMessage = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresSavedRemnant {
        
        private string _nestID;
        
        private string _externalRemnantID;
        
        private string _sollaVioRemnantID;
        
        private string _quantity;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NestID {
            get {
                return this._nestID;
            }
            set {
                this._nestID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ExternalRemnantID {
            get {
                return this._externalRemnantID;
            }
            set {
                this._externalRemnantID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SollaVioRemnantID {
            get {
                return this._sollaVioRemnantID;
            }
            set {
                this._sollaVioRemnantID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresMaxTruck_FieldValue {
        
        private string _value;
        
        private fsDecimalWithUOM _defaultCapacity;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM DefaultCapacity {
            get {
                return this._defaultCapacity;
            }
            set {
                this._defaultCapacity = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresMaxTruck_Field {
        
        private string _title;
        
        private bool _showField;
        
        private bool _required;
        
        private bool _restrictToList;
        
        private fsresMaxTruck_FieldValue[] _fieldValues;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Title {
            get {
                return this._title;
            }
            set {
                this._title = value;
            }
        }
        
        /// <remarks/>
        public bool ShowField {
            get {
                return this._showField;
            }
            set {
                this._showField = value;
            }
        }
        
        /// <remarks/>
        public bool Required {
            get {
                return this._required;
            }
            set {
                this._required = value;
            }
        }
        
        /// <remarks/>
        public bool RestrictToList {
            get {
                return this._restrictToList;
            }
            set {
                this._restrictToList = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FieldValue", IsNullable=false)]
        public fsresMaxTruck_FieldValue[] FieldValues {
            get {
                return this._fieldValues;
            }
            set {
                this._fieldValues = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetTFSDetails_Material {
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private fsDecimalWithUOM _weight;
        
        private System.DateTime _tFSDate;
        
        private string _supplier;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MainMark {
            get {
                return this._mainMark;
            }
            set {
                this._mainMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PieceMark {
            get {
                return this._pieceMark;
            }
            set {
                this._pieceMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                this._sequence = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LotNumber {
            get {
                return this._lotNumber;
            }
            set {
                this._lotNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                this._quantity = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InstanceNumbers {
            get {
                return this._instanceNumbers;
            }
            set {
                this._instanceNumbers = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM Weight {
            get {
                return this._weight;
            }
            set {
                this._weight = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TFSDate {
            get {
                return this._tFSDate;
            }
            set {
                this._tFSDate = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Supplier {
            get {
                return this._supplier;
            }
            set {
                this._supplier = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return this._pONumber;
            }
            set {
                this._pONumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return this._billOfLadingNumber;
            }
            set {
                this._billOfLadingNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CountryOfOrigin {
            get {
                return this._countryOfOrigin;
            }
            set {
                this._countryOfOrigin = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatNumber {
            get {
                return this._heatNumber;
            }
            set {
                this._heatNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatSerialNumber {
            get {
                return this._heatSerialNumber;
            }
            set {
                this._heatSerialNumber = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetTimeTrackingSubjects_SubjectFields_SubjectField {
        
        private fsresGetTimeTrackingSubjects_SubjectFields_SubjectFieldFieldName _fieldName;
        
        private string _title;
        
        private bool _required;
        
        private string[] _value;
        
        private string _selectedValue;
        
        /// <remarks/>
        public fsresGetTimeTrackingSubjects_SubjectFields_SubjectFieldFieldName FieldName {
            get {
                return this._fieldName;
            }
            set {
                this._fieldName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Title {
            get {
                return this._title;
            }
            set {
                this._title = value;
            }
        }
        
        /// <remarks/>
        public bool Required {
            get {
                return this._required;
            }
            set {
                this._required = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Value", DataType="token")]
        public string[] Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SelectedValue {
            get {
                return this._selectedValue;
            }
            set {
                this._selectedValue = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresGetTimeTrackingSubjects_Stations_Station {

        private string _stationID;

        private string _description;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string StationID
        {
            get
            {
                return this._stationID;
            }
            set
            {
                this._stationID = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
    }
}
