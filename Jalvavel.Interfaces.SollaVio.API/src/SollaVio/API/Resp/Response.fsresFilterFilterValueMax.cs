namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresFilterFilterValueMax {
        
        private System.Nullable<fsUOM> _uOM;
        
        private string _value;

        [XmlAttribute]
        public fsUOM UOM {
            get {
                return _uOM.HasValue ? _uOM.Value : fsUOM.@in;
            }
            set {
                _uOM = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool UOMSpecified {
            get {
                return _uOM.HasValue;
            }
            set {
                if (!value) {
                    _uOM = null;
                }
            }
        }

        [XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresFilters {
        
        private fsresFilter[] _filter;
        
        private System.Nullable<bool> _unused;

        [XmlElement("Filter")]
        public fsresFilter[] Filter {
            get {
                return _filter;
            }
            set {
                _filter = value;
            }
        }

        public bool Unused {
            get {
                return _unused.HasValue && _unused.Value;
            }
            set {
                _unused = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool UnusedSpecified {
            get {
                return _unused.HasValue;
            }
            set {
                if (!value) {
                    _unused = null;
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresUserPermission {
        
        private string _permissionName;
        
        private bool _hasPermission;

        [XmlElement(DataType="token")]
        public string PermissionName {
            get {
                return _permissionName;
            }
            set {
                _permissionName = value;
            }
        }

        public bool HasPermission {
            get {
                return _hasPermission;
            }
            set {
                _hasPermission = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresUserPermissions {
        
        private fsresUserPermission[] _userPermission;
        
        private System.Nullable<bool> _unused;

        [XmlElement("UserPermission")]
        public fsresUserPermission[] UserPermission {
            get {
                return _userPermission;
            }
            set {
                _userPermission = value;
            }
        }

        public bool Unused {
            get {
                return _unused.HasValue && _unused.Value;
            }
            set {
                _unused = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool UnusedSpecified {
            get {
                return _unused.HasValue;
            }
            set {
                if (!value) {
                    _unused = null;
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresCNCData_PieceMarkCNCData {
        
        private string _cNCFileID;
        
        private string _pieceMark;
        
        private fsresCNCData_PieceMarkCNCDataFormat _format;
        
        private string _cNCData;
        
        private fsresFileData _cNCFile;

        [XmlElement(DataType="integer")]
        public string CNCFileID {
            get {
                return _cNCFileID;
            }
            set {
                _cNCFileID = value;
            }
        }

        [XmlElement(DataType="token")]
        public string PieceMark {
            get {
                return _pieceMark;
            }
            set {
                _pieceMark = value;
            }
        }

        public fsresCNCData_PieceMarkCNCDataFormat Format {
            get {
                return _format;
            }
            set {
                _format = value;
            }
        }

        [XmlElement(DataType="token")]
        public string CNCData {
            get {
                return _cNCData;
            }
            set {
                _cNCData = value;
            }
        }

        public fsresFileData CNCFile {
            get {
                return _cNCFile;
            }
            set {
                _cNCFile = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresVersion : fsresCommand {
        
        private string _interfaceVersionNumber;

        [XmlElement(DataType="token")]
        public string InterfaceVersionNumber {
            get {
                return _interfaceVersionNumber;
            }
            set {
                _interfaceVersionNumber = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValUser : fsresCommand {
        
        private string _userID;

        [XmlElement(DataType="integer")]
        public string UserID {
            get {
                return _userID;
            }
            set {
                _userID = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValTruck : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private bool _truckAdded;

        [XmlElement(DataType="integer")]
        public string ProductionControlID {
            get {
                return _productionControlID;
            }
            set {
                _productionControlID = value;
            }
        }

        [XmlElement(DataType="token")]
        public string JobNumber {
            get {
                return _jobNumber;
            }
            set {
                _jobNumber = value;
            }
        }

        public bool TruckAdded {
            get {
                return _truckAdded;
            }
            set {
                _truckAdded = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValStation : fsresCommand {
        
        private string _stationID;

        [XmlElement(DataType="integer")]
        public string StationID {
            get {
                return _stationID;
            }
            set {
                _stationID = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValJob : fsresCommand {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValInventory : fsresCommand {
        
        private string _quantity;
        
        private string _shape;
        
        private string _grade;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _width;
        
        private fsDecimalWithUOM _length;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _location;
        
        private string _secondaryLocation;
        
        private string _jobReserve;
        
        private fsDecimalWithUOM _weightEach;

        [XmlElement(DataType="integer")]
        public string Quantity {
            get {
                return _quantity;
            }
            set {
                _quantity = value;
            }
        }

        [XmlElement(DataType="token")]
        public string Shape {
            get {
                return _shape;
            }
            set {
                _shape = value;
            }
        }

        [XmlElement(DataType="token")]
        public string Grade {
            get {
                return _grade;
            }
            set {
                _grade = value;
            }
        }

        public fsDimensionsWithMetric Dimensions {
            get {
                return _dimensions;
            }
            set {
                _dimensions = value;
            }
        }

        public fsDecimalWithUOM Width {
            get {
                return _width;
            }
            set {
                _width = value;
            }
        }

        public fsDecimalWithUOM Length {
            get {
                return _length;
            }
            set {
                _length = value;
            }
        }

        [XmlElement(DataType="token")]
        public string PONumber {
            get {
                return _pONumber;
            }
            set {
                _pONumber = value;
            }
        }

        [XmlElement(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return _billOfLadingNumber;
            }
            set {
                _billOfLadingNumber = value;
            }
        }

        [XmlElement(DataType="token")]
        public string CountryOfOrigin {
            get {
                return _countryOfOrigin;
            }
            set {
                _countryOfOrigin = value;
            }
        }

        [XmlElement(DataType="token")]
        public string HeatNumber {
            get {
                return _heatNumber;
            }
            set {
                _heatNumber = value;
            }
        }

        [XmlElement(DataType="token")]
        public string HeatSerialNumber {
            get {
                return _heatSerialNumber;
            }
            set {
                _heatSerialNumber = value;
            }
        }

        [XmlElement(DataType="token")]
        public string Location {
            get {
                return _location;
            }
            set {
                _location = value;
            }
        }

        [XmlElement(DataType="token")]
        public string SecondaryLocation {
            get {
                return _secondaryLocation;
            }
            set {
                _secondaryLocation = value;
            }
        }

        [XmlElement(DataType="token")]
        public string JobReserve {
            get {
                return _jobReserve;
            }
            set {
                _jobReserve = value;
            }
        }

        public fsDecimalWithUOM WeightEach {
            get {
                return _weightEach;
            }
            set {
                _weightEach = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValCutListItem : fsresCommand {
        
        private string _cutListItemID;
        
        private string _cutListSerialNumber;
        
        private string _plannedInventoryItemID;
        
        private string _quantityRemaining;
        
        private string _externalNestID;
        
        private string _shape;
        
        private string _grade;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _width;
        
        private fsDecimalWithUOM _length;
        
        private fsDecimalWithUOM _area;
        
        private fsDecimalWithUOM _weight;
        
        private fsDecimalWithUOM _kerf;
        
        private fsDecimalWithUOM _expectedDrop;
        
        private fsDecimalWithUOM _matchFilterExpectedDrop;
        
        private bool _hasNotMatchFilter;
        
        private fsDecimalWithUOM _scrapAmount;
        
        private bool _hasTFSStation;
        
        private fsresValCutListItemDropJobReservePrompt _dropJobReservePrompt;
        
        private bool _materialInStock;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _location;
        
        private string _secondaryLocation;
        
        private string _partNumber;
        
        private fsresCutListItemAvailable[] _cutListItemAvailable;
        
        private fsresCutPart[] _cutPart;
        
        private fsresUsers_User[] _users;

        [XmlElementAttribute(DataType="integer")]
        public string CutListItemID {
            get {
                return _cutListItemID;
            }
            set {
                _cutListItemID = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string CutListSerialNumber {
            get {
                return _cutListSerialNumber;
            }
            set {
                _cutListSerialNumber = value;
            }
        }

        [XmlElementAttribute(DataType="integer")]
        public string PlannedInventoryItemID {
            get {
                return _plannedInventoryItemID;
            }
            set {
                _plannedInventoryItemID = value;
            }
        }

        [XmlElementAttribute(DataType="integer")]
        public string QuantityRemaining {
            get {
                return _quantityRemaining;
            }
            set {
                _quantityRemaining = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ExternalNestID {
            get {
                return _externalNestID;
            }
            set {
                _externalNestID = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string Shape {
            get {
                return _shape;
            }
            set {
                _shape = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string Grade {
            get {
                return _grade;
            }
            set {
                _grade = value;
            }
        }

        public fsDimensionsWithMetric Dimensions {
            get {
                return _dimensions;
            }
            set {
                _dimensions = value;
            }
        }

        public fsDecimalWithUOM Width {
            get {
                return _width;
            }
            set {
                _width = value;
            }
        }

        public fsDecimalWithUOM Length {
            get {
                return _length;
            }
            set {
                _length = value;
            }
        }

        public fsDecimalWithUOM Area {
            get {
                return _area;
            }
            set {
                _area = value;
            }
        }

        public fsDecimalWithUOM Weight {
            get {
                return _weight;
            }
            set {
                _weight = value;
            }
        }

        public fsDecimalWithUOM Kerf {
            get {
                return _kerf;
            }
            set {
                _kerf = value;
            }
        }

        public fsDecimalWithUOM ExpectedDrop {
            get {
                return _expectedDrop;
            }
            set {
                _expectedDrop = value;
            }
        }

        public fsDecimalWithUOM MatchFilterExpectedDrop {
            get {
                return _matchFilterExpectedDrop;
            }
            set {
                _matchFilterExpectedDrop = value;
            }
        }

        public bool HasNotMatchFilter {
            get {
                return _hasNotMatchFilter;
            }
            set {
                _hasNotMatchFilter = value;
            }
        }

        public fsDecimalWithUOM ScrapAmount {
            get {
                return _scrapAmount;
            }
            set {
                _scrapAmount = value;
            }
        }

        public bool HasTFSStation {
            get {
                return _hasTFSStation;
            }
            set {
                _hasTFSStation = value;
            }
        }

        public fsresValCutListItemDropJobReservePrompt DropJobReservePrompt {
            get {
                return _dropJobReservePrompt;
            }
            set {
                _dropJobReservePrompt = value;
            }
        }

        public bool MaterialInStock {
            get {
                return _materialInStock;
            }
            set {
                _materialInStock = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return _pONumber;
            }
            set {
                _pONumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return _billOfLadingNumber;
            }
            set {
                _billOfLadingNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string CountryOfOrigin {
            get {
                return _countryOfOrigin;
            }
            set {
                _countryOfOrigin = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string HeatNumber {
            get {
                return _heatNumber;
            }
            set {
                _heatNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string HeatSerialNumber {
            get {
                return _heatSerialNumber;
            }
            set {
                _heatSerialNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string Location {
            get {
                return _location;
            }
            set {
                _location = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string SecondaryLocation {
            get {
                return _secondaryLocation;
            }
            set {
                _secondaryLocation = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string PartNumber {
            get {
                return _partNumber;
            }
            set {
                _partNumber = value;
            }
        }

        [XmlElementAttribute("CutListItemAvailable")]
        public fsresCutListItemAvailable[] CutListItemAvailable {
            get {
                return _cutListItemAvailable;
            }
            set {
                _cutListItemAvailable = value;
            }
        }

        [XmlElementAttribute("CutPart")]
        public fsresCutPart[] CutPart {
            get {
                return _cutPart;
            }
            set {
                _cutPart = value;
            }
        }

        [XmlArrayItemAttribute("User", IsNullable=false)]
        public fsresUsers_User[] Users {
            get {
                return _users;
            }
            set {
                _users = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresValCutListItemDropJobReservePrompt {
        
        private string _option;
        
        private string _currentJobReserve;
        
        private fsDropJobReserveOption _value;

        [XmlAttribute(DataType="integer")]
        public string Option {
            get {
                return _option;
            }
            set {
                _option = value;
            }
        }

        [XmlAttribute(DataType="token")]
        public string CurrentJobReserve {
            get {
                return _currentJobReserve;
            }
            set {
                _currentJobReserve = value;
            }
        }

        [XmlTextAttribute()]
        public fsDropJobReserveOption Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresTFSManual : fsresCommand {
        
        private fsresTFSManualRTSType _rTSType;

        public fsresTFSManualRTSType RTSType {
            get {
                return _rTSType;
            }
            set {
                _rTSType = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresTFSCut : fsresCommand {
        
        private fsresTFSCutRTSType _rTSType;
        
        private string[] _cutListItemID;
        
        private string _cutListItemDateTimeCompleted;
        
        private string _actualHeatNumber;
        
        private string _actualHeatSerialNumber;
        
        private string _actualPONumber;
        
        private string _actualBillOfLadingNumber;
        
        private string _actualCountryOfOrigin;
        
        private fsDecimalWithUOM _actualDropWidth;
        
        private fsDecimalWithUOM _actualDropLength;
        
        private string _actualDropLocation;
        
        private string _actualDropSecondaryLocation;
        
        private fsresTFSCut_CutPart[] _cutPart;

        public fsresTFSCutRTSType RTSType {
            get {
                return _rTSType;
            }
            set {
                _rTSType = value;
            }
        }

        [XmlElementAttribute("CutListItemID", DataType="token")]
        public string[] CutListItemID {
            get {
                return _cutListItemID;
            }
            set {
                _cutListItemID = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string CutListItemDateTimeCompleted {
            get {
                return _cutListItemDateTimeCompleted;
            }
            set {
                _cutListItemDateTimeCompleted = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualHeatNumber {
            get {
                return _actualHeatNumber;
            }
            set {
                _actualHeatNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualHeatSerialNumber {
            get {
                return _actualHeatSerialNumber;
            }
            set {
                _actualHeatSerialNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualPONumber {
            get {
                return _actualPONumber;
            }
            set {
                _actualPONumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualBillOfLadingNumber {
            get {
                return _actualBillOfLadingNumber;
            }
            set {
                _actualBillOfLadingNumber = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualCountryOfOrigin {
            get {
                return _actualCountryOfOrigin;
            }
            set {
                _actualCountryOfOrigin = value;
            }
        }

        public fsDecimalWithUOM ActualDropWidth {
            get {
                return _actualDropWidth;
            }
            set {
                _actualDropWidth = value;
            }
        }

        public fsDecimalWithUOM ActualDropLength {
            get {
                return _actualDropLength;
            }
            set {
                _actualDropLength = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualDropLocation {
            get {
                return _actualDropLocation;
            }
            set {
                _actualDropLocation = value;
            }
        }

        [XmlElementAttribute(DataType="token")]
        public string ActualDropSecondaryLocation {
            get {
                return _actualDropSecondaryLocation;
            }
            set {
                _actualDropSecondaryLocation = value;
            }
        }

        [XmlElementAttribute("CutPart")]
        public fsresTFSCut_CutPart[] CutPart {
            get {
                return _cutPart;
            }
            set {
                _cutPart = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresShopFloorSave : fsresCommand {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresShip : fsresCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;

        [XmlElement(DataType="integer")]
        public string ProductionControlID {
            get {
                return _productionControlID;
            }
            set {
                _productionControlID = value;
            }
        }

        [XmlElement(DataType="token")]
        public string JobNumber {
            get {
                return _jobNumber;
            }
            set {
                _jobNumber = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSetInstanceLocation : fsresCommand {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSetCutListItemNestID : fsresCommand {
        
        private string _totalSuccessful;
        
        private string _totalUnSuccessful;
        
        private fsresMappingError[] _mappingError;

        [XmlElement(DataType="integer")]
        public string TotalSuccessful {
            get {
                return _totalSuccessful;
            }
            set {
                _totalSuccessful = value;
            }
        }

        [XmlElement(DataType="integer")]
        public string TotalUnSuccessful {
            get {
                return _totalUnSuccessful;
            }
            set {
                _totalUnSuccessful = value;
            }
        }

        [XmlElement("MappingError")]
        public fsresMappingError[] MappingError {
            get {
                return _mappingError;
            }
            set {
                _mappingError = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSetAssemblyAssociation : fsresCommand {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSaveTimeTrackingRecord : fsresCommand {
        
        private string _timeRecordID;

        [XmlElement(DataType="integer")]
        public string TimeRecordID {
            get {
                return _timeRecordID;
            }
            set {
                _timeRecordID = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSaveNest : fsresCommand {
        
        private string _totalSuccessful;
        
        private string _totalUnSuccessful;
        
        private fsresSavedRemnant[] _savedRemnant;
        
        private fsresNestError[] _nestError;

        [XmlElement(DataType="integer")]
        public string TotalSuccessful {
            get {
                return _totalSuccessful;
            }
            set {
                _totalSuccessful = value;
            }
        }

        [XmlElement(DataType="integer")]
        public string TotalUnSuccessful {
            get {
                return _totalUnSuccessful;
            }
            set {
                _totalUnSuccessful = value;
            }
        }

        [XmlElement("SavedRemnant")]
        public fsresSavedRemnant[] SavedRemnant {
            get {
                return _savedRemnant;
            }
            set {
                _savedRemnant = value;
            }
        }

        [XmlElement("NestError")]
        public fsresNestError[] NestError {
            get {
                return _nestError;
            }
            set {
                _nestError = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSaveInspectionTestRecord : fsresCommand {
        
        private string _inspectionTestRecordID;
        
        private bool _testFailed;
        
        private bool _testWarning;

        [XmlElement(DataType="integer")]
        public string InspectionTestRecordID {
            get {
                return _inspectionTestRecordID;
            }
            set {
                _inspectionTestRecordID = value;
            }
        }

        public bool TestFailed {
            get {
                return _testFailed;
            }
            set {
                _testFailed = value;
            }
        }

        public bool TestWarning {
            get {
                return _testWarning;
            }
            set {
                _testWarning = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresSaveCNCFile : fsresCommand {
        
        private string _newCNCFileID;

        [XmlElement(DataType="integer")]
        public string NewCNCFileID {
            get {
                return _newCNCFileID;
            }
            set {
                _newCNCFileID = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresReturn : fsresCommand {
    }
}
