using System;
using System.Data.Common;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Xml.Serialization;
#pragma warning disable 1591

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetInspectionTestSubjects_Load
    {
        
        private string _productionControlID;
        
        private string _loadNumber;
        
        private string _destinationName;
        
        private string _trailerNumber;
        
        private string _carrier;
        
        private fsDecimalWithUOM _capacity;
        
        private System.Nullable<System.DateTime> _dateShipped;
        
        private string _assignedQuantity;
        
        private fsDecimalWithUOM _assignedWeight;
        
        private System.Nullable<bool> _toBeReturned;
        
        private fsresGetInspectionTestSubjects_InspectionTestRecord _inspectionTestRecord;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LoadNumber {
            get {
                return this._loadNumber;
            }
            set {
                this._loadNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DestinationName {
            get {
                return this._destinationName;
            }
            set {
                this._destinationName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TrailerNumber {
            get {
                return this._trailerNumber;
            }
            set {
                this._trailerNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Carrier {
            get {
                return this._carrier;
            }
            set {
                this._carrier = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM Capacity {
            get {
                return this._capacity;
            }
            set {
                this._capacity = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DateShipped {
            get {
                if ((this._dateShipped.HasValue == true)) {
                    return this._dateShipped.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._dateShipped = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateShippedSpecified {
            get {
                return this._dateShipped.HasValue;
            }
            set {
                if ((value == false)) {
                    this._dateShipped = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AssignedQuantity {
            get {
                return this._assignedQuantity;
            }
            set {
                this._assignedQuantity = value;
            }
        }
        
        /// <remarks/>
        public fsDecimalWithUOM AssignedWeight {
            get {
                return this._assignedWeight;
            }
            set {
                this._assignedWeight = value;
            }
        }
        
        /// <remarks/>
        public bool ToBeReturned {
            get {
                if ((this._toBeReturned.HasValue == true)) {
                    return this._toBeReturned.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._toBeReturned = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToBeReturnedSpecified {
            get {
                return this._toBeReturned.HasValue;
            }
            set {
                if ((value == false)) {
                    this._toBeReturned = default(System.Nullable<bool>);
                }
            }
        }
        
        /// <remarks/>
        public fsresGetInspectionTestSubjects_InspectionTestRecord InspectionTestRecord {
            get {
                return this._inspectionTestRecord;
            }
            set {
                this._inspectionTestRecord = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetInspectionTestSubjects_InspectionTestRecord
    {
        
        private string _inspectionTestRecordID;
        
        private string _parentInspectionTestRecordID;
        
        private string _childInspectionTestRecordID;
        
        private string _passedChildInspectionTestRecordID;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private string _inspectorFirm;
        
        private string _inspectorName;
        
        private System.DateTime _testDateTime;
        
        private string _testLocation;
        
        private bool _testFailed;
        
        private System.Nullable<bool> _testWarning;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestRecordID {
            get {
                return this._inspectionTestRecordID;
            }
            set {
                this._inspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ParentInspectionTestRecordID {
            get {
                return this._parentInspectionTestRecordID;
            }
            set {
                this._parentInspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ChildInspectionTestRecordID {
            get {
                return this._childInspectionTestRecordID;
            }
            set {
                this._childInspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PassedChildInspectionTestRecordID {
            get {
                return this._passedChildInspectionTestRecordID;
            }
            set {
                this._passedChildInspectionTestRecordID = value;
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InspectorFirm {
            get {
                return this._inspectorFirm;
            }
            set {
                this._inspectorFirm = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InspectorName {
            get {
                return this._inspectorName;
            }
            set {
                this._inspectorName = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TestDateTime {
            get {
                return this._testDateTime;
            }
            set {
                this._testDateTime = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestLocation {
            get {
                return this._testLocation;
            }
            set {
                this._testLocation = value;
            }
        }
        
        /// <remarks/>
        public bool TestFailed {
            get {
                return this._testFailed;
            }
            set {
                this._testFailed = value;
            }
        }
        
        /// <remarks/>
        public bool TestWarning {
            get {
                if ((this._testWarning.HasValue == true)) {
                    return this._testWarning.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._testWarning = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TestWarningSpecified {
            get {
                return this._testWarning.HasValue;
            }
            set {
                if ((value == false)) {
                    this._testWarning = default(System.Nullable<bool>);
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetInspectionTestSubjects_Part
    {
        
        private string _productionControlID;
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private fsDecimalWithUOM _weightEach;
        
        private string _drawingNumber;
        
        private string _drawingRevision;
        
        private fsresFileData _drawingFile;
        
        private string _approvalStatusCode;
        
        private string _approvalStatusPurpose;
        
        private string _shape;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _length;
        
        private string _grade;
        
        private fsresGetInspectionTestSubjects_InspectionTestRecord _inspectionTestRecord;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MainMark {
            get {
                return this._mainMark;
            }
            set {
                this._mainMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PieceMark {
            get {
                return this._pieceMark;
            }
            set {
                this._pieceMark = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                this._sequence = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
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
        public fsDecimalWithUOM WeightEach {
            get {
                return this._weightEach;
            }
            set {
                this._weightEach = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DrawingNumber {
            get {
                return this._drawingNumber;
            }
            set {
                this._drawingNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DrawingRevision {
            get {
                return this._drawingRevision;
            }
            set {
                this._drawingRevision = value;
            }
        }
        
        /// <remarks/>
        public fsresFileData DrawingFile {
            get {
                return this._drawingFile;
            }
            set {
                this._drawingFile = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ApprovalStatusCode {
            get {
                return this._approvalStatusCode;
            }
            set {
                this._approvalStatusCode = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ApprovalStatusPurpose {
            get {
                return this._approvalStatusPurpose;
            }
            set {
                this._approvalStatusPurpose = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Shape {
            get {
                return this._shape;
            }
            set {
                this._shape = value;
            }
        }
        
        /// <remarks/>
        public fsDimensionsWithMetric Dimensions {
            get {
                return this._dimensions;
            }
            set {
                this._dimensions = value;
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Grade {
            get {
                return this._grade;
            }
            set {
                this._grade = value;
            }
        }
        
        /// <remarks/>
        public fsresGetInspectionTestSubjects_InspectionTestRecord InspectionTestRecord {
            get {
                return this._inspectionTestRecord;
            }
            set {
                this._inspectionTestRecord = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetInspectionTestRecordSummary_InspectionTest
    {
        
        private string _inspectionTestID;
        
        private string _testType;
        
        private string _category;
        
        private string _title;
        
        private string _totalTests;
        
        private string _initialTests;
        
        private string _warnings;
        
        private string _failedTests;
        
        private string _initialFailures;
        
        private string _followUps;
        
        private string _successfulFollowUps;
        
        private string _outstandingFailures;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestID {
            get {
                return this._inspectionTestID;
            }
            set {
                this._inspectionTestID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestType {
            get {
                return this._testType;
            }
            set {
                this._testType = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Category {
            get {
                return this._category;
            }
            set {
                this._category = value;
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TotalTests {
            get {
                return this._totalTests;
            }
            set {
                this._totalTests = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InitialTests {
            get {
                return this._initialTests;
            }
            set {
                this._initialTests = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Warnings {
            get {
                return this._warnings;
            }
            set {
                this._warnings = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FailedTests {
            get {
                return this._failedTests;
            }
            set {
                this._failedTests = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InitialFailures {
            get {
                return this._initialFailures;
            }
            set {
                this._initialFailures = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FollowUps {
            get {
                return this._followUps;
            }
            set {
                this._followUps = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SuccessfulFollowUps {
            get {
                return this._successfulFollowUps;
            }
            set {
                this._successfulFollowUps = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OutstandingFailures {
            get {
                return this._outstandingFailures;
            }
            set {
                this._outstandingFailures = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionTestRecordCondensed {
        
        private string _inspectionTestRecordID;
        
        private string _inspectionTestID;
        
        private string _inspectionTestVersionID;
        
        private string _parentInspectionTestRecordID;
        
        private string _childInspectionTestRecordID;
        
        private string _passedInspectionTestRecordID;
        
        private string _testTitle;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private decimal _testHours;
        
        private string _inspectorFirm;
        
        private string _inspectorName;
        
        private System.DateTime _testDateTime;
        
        private System.Nullable<System.DateTime> _testUpdatedDateTime;
        
        private string _testUpdatedBy;
        
        private fsresInspectionTestSubject _inspectionTestSubject;
        
        private string _testLocation;
        
        private bool _testFailed;
        
        private bool _testWarning;
        
        private fsresInspectionTestRecordCondensedField[] _field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestRecordID {
            get {
                return this._inspectionTestRecordID;
            }
            set {
                this._inspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestID {
            get {
                return this._inspectionTestID;
            }
            set {
                this._inspectionTestID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestVersionID {
            get {
                return this._inspectionTestVersionID;
            }
            set {
                this._inspectionTestVersionID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ParentInspectionTestRecordID {
            get {
                return this._parentInspectionTestRecordID;
            }
            set {
                this._parentInspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ChildInspectionTestRecordID {
            get {
                return this._childInspectionTestRecordID;
            }
            set {
                this._childInspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PassedInspectionTestRecordID {
            get {
                return this._passedInspectionTestRecordID;
            }
            set {
                this._passedInspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestTitle {
            get {
                return this._testTitle;
            }
            set {
                this._testTitle = value;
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
        public decimal TestHours {
            get {
                return this._testHours;
            }
            set {
                this._testHours = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InspectorFirm {
            get {
                return this._inspectorFirm;
            }
            set {
                this._inspectorFirm = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InspectorName {
            get {
                return this._inspectorName;
            }
            set {
                this._inspectorName = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TestDateTime {
            get {
                return this._testDateTime;
            }
            set {
                this._testDateTime = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TestUpdatedDateTime {
            get {
                if ((this._testUpdatedDateTime.HasValue == true)) {
                    return this._testUpdatedDateTime.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._testUpdatedDateTime = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TestUpdatedDateTimeSpecified {
            get {
                return this._testUpdatedDateTime.HasValue;
            }
            set {
                if ((value == false)) {
                    this._testUpdatedDateTime = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestUpdatedBy {
            get {
                return this._testUpdatedBy;
            }
            set {
                this._testUpdatedBy = value;
            }
        }
        
        /// <remarks/>
        public fsresInspectionTestSubject InspectionTestSubject {
            get {
                return this._inspectionTestSubject;
            }
            set {
                this._inspectionTestSubject = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestLocation {
            get {
                return this._testLocation;
            }
            set {
                this._testLocation = value;
            }
        }
        
        /// <remarks/>
        public bool TestFailed {
            get {
                return this._testFailed;
            }
            set {
                this._testFailed = value;
            }
        }
        
        /// <remarks/>
        public bool TestWarning {
            get {
                return this._testWarning;
            }
            set {
                this._testWarning = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public fsresInspectionTestRecordCondensedField[] Field {
            get {
                return this._field;
            }
            set {
                this._field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionTestSubject {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _loadNumber;
        
        private string _userID;
        
        private string _employee;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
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
        public string LoadNumber {
            get {
                return this._loadNumber;
            }
            set {
                this._loadNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string UserID {
            get {
                return this._userID;
            }
            set {
                this._userID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Employee {
            get {
                return this._employee;
            }
            set {
                this._employee = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionTestRecordCondensedField {
        
        private string _index;
        
        private System.Nullable<bool> _failure;
        
        private System.Nullable<bool> _warning;
        
        private string _value;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Index {
            get {
                return this._index;
            }
            set {
                this._index = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Failure {
            get {
                if ((this._failure.HasValue == true)) {
                    return this._failure.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._failure = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FailureSpecified {
            get {
                return this._failure.HasValue;
            }
            set {
                if ((value == false)) {
                    this._failure = default(System.Nullable<bool>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Warning {
            get {
                if ((this._warning.HasValue == true)) {
                    return this._warning.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._warning = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WarningSpecified {
            get {
                return this._warning.HasValue;
            }
            set {
                if ((value == false)) {
                    this._warning = default(System.Nullable<bool>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="token")]
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetInspectionTestRecordsCondensed_IncludedField {
        
        private string _index;
        
        private string _abbreviation;
        
        private fsresGetInspectionTestRecordsCondensed_IncludedFieldType _type;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Index {
            get {
                return this._index;
            }
            set {
                this._index = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Abbreviation {
            get {
                return this._abbreviation;
            }
            set {
                this._abbreviation = value;
            }
        }
        
        /// <remarks/>
        public fsresGetInspectionTestRecordsCondensed_IncludedFieldType Type {
            get {
                return this._type;
            }
            set {
                this._type = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspector {
        
        private string _inspectorFirmContactID;
        
        private string _inspectorID;
        
        private string _firmName;
        
        private string _firmContactName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectorFirmContactID {
            get {
                return this._inspectorFirmContactID;
            }
            set {
                this._inspectorFirmContactID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InspectorID {
            get {
                return this._inspectorID;
            }
            set {
                this._inspectorID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FirmName {
            get {
                return this._firmName;
            }
            set {
                this._firmName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FirmContactName {
            get {
                return this._firmContactName;
            }
            set {
                this._firmContactName = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionTestLocation {
        
        private string _inspectionTestLocationID;
        
        private string _location;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestLocationID {
            get {
                return this._inspectionTestLocationID;
            }
            set {
                this._inspectionTestLocationID = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionDocument {
        
        private string _documentID;
        
        private string _filename;
        
        private string _fileSource;
        
        private string _documentText;
        
        private string _documentReferenceText;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string DocumentID {
            get {
                return this._documentID;
            }
            set {
                this._documentID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Filename {
            get {
                return this._filename;
            }
            set {
                this._filename = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FileSource {
            get {
                return this._fileSource;
            }
            set {
                this._fileSource = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DocumentText {
            get {
                return this._documentText;
            }
            set {
                this._documentText = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DocumentReferenceText {
            get {
                return this._documentReferenceText;
            }
            set {
                this._documentReferenceText = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInspectionTestRecordField {
        
        private string _inspectionTestRecordFieldID;
        
        private string _inspectionTestFieldID;
        
        private string _fieldInstance;
        
        private string _valueID;
        
        private string _value;
        
        private System.Nullable<bool> _indicatesFailure;
        
        private System.Nullable<bool> _indicatesWarning;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestRecordFieldID {
            get {
                return this._inspectionTestRecordFieldID;
            }
            set {
                this._inspectionTestRecordFieldID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestFieldID {
            get {
                return this._inspectionTestFieldID;
            }
            set {
                this._inspectionTestFieldID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FieldInstance {
            get {
                return this._fieldInstance;
            }
            set {
                this._fieldInstance = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ValueID {
            get {
                return this._valueID;
            }
            set {
                this._valueID = value;
            }
        }
        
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
        public bool IndicatesFailure {
            get {
                if ((this._indicatesFailure.HasValue == true)) {
                    return this._indicatesFailure.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._indicatesFailure = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndicatesFailureSpecified {
            get {
                return this._indicatesFailure.HasValue;
            }
            set {
                if ((value == false)) {
                    this._indicatesFailure = default(System.Nullable<bool>);
                }
            }
        }
        
        /// <remarks/>
        public bool IndicatesWarning {
            get {
                if ((this._indicatesWarning.HasValue == true)) {
                    return this._indicatesWarning.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._indicatesWarning = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndicatesWarningSpecified {
            get {
                return this._indicatesWarning.HasValue;
            }
            set {
                if ((value == false)) {
                    this._indicatesWarning = default(System.Nullable<bool>);
                }
            }
        }
    }
}
