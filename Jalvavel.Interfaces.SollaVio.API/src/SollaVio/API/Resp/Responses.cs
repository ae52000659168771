using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp {
	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresInspectionTestRecord {
		private string _inspectionTestRecordID;
		private string _inspectionTestID;
		private string _inspectionTestVersionID;
		private string _parentInspectionTestRecordID;
		private string _childInspectionTestRecordID;
		private string _passedInspectionTestRecordID;
		private string _quantity;
		private string _instanceNumbers;
		private decimal _testHours;
		private string _inspectorFirm;
		private string _inspectorName;
		private DateTime _testDateTime;
		private DateTime? _testUpdatedDateTime;
		private string _testUpdatedBy;
		private fsresInspectionTestSubject _inspectionTestSubject;
		private string _testLocation;
		private bool _testFailed;
		private bool _testWarning;
		private fsresInspectionTestRecordField[] _inspectionTestRecordField;
		private fsresInspectionDocument[] _inspectionDocument;

		[XmlElement(DataType = "integer")]
		public string InspectionTestRecordID {
			get { return _inspectionTestRecordID; }
			set { _inspectionTestRecordID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string InspectionTestID {
			get { return _inspectionTestID; }
			set { _inspectionTestID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string InspectionTestVersionID {
			get { return _inspectionTestVersionID; }
			set { _inspectionTestVersionID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string ParentInspectionTestRecordID {
			get { return _parentInspectionTestRecordID; }
			set { _parentInspectionTestRecordID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string ChildInspectionTestRecordID {
			get { return _childInspectionTestRecordID; }
			set { _childInspectionTestRecordID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string PassedInspectionTestRecordID {
			get { return _passedInspectionTestRecordID; }
			set { _passedInspectionTestRecordID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string Quantity {
			get { return _quantity; }
			set { _quantity = value; }
		}
		[XmlElement(DataType = "token")]
		public string InstanceNumbers {
			get { return _instanceNumbers; }
			set { _instanceNumbers = value; }
		}
		public decimal TestHours {
			get { return _testHours; }
			set { _testHours = value; }
		}
		[XmlElement(DataType = "token")]
		public string InspectorFirm {
			get { return _inspectorFirm; }
			set { _inspectorFirm = value; }
		}
		[XmlElement(DataType = "token")]
		public string InspectorName {
			get { return _inspectorName; }
			set { _inspectorName = value; }
		}
		public DateTime TestDateTime {
			get { return _testDateTime; }
			set { _testDateTime = value; }
		}
		public DateTime TestUpdatedDateTime {
			get {
				if (_testUpdatedDateTime.HasValue)
					return _testUpdatedDateTime.Value;
				else
					return default;
			}
			set {
				_testUpdatedDateTime = value;
			}
		}
		[XmlIgnore]
		public bool TestUpdatedDateTimeSpecified {
			get { return _testUpdatedDateTime.HasValue; }
			set {
				if (value == false) _testUpdatedDateTime = null;
			}
		}
		[XmlElement(DataType = "token")]
		public string TestUpdatedBy {
			get { return _testUpdatedBy; }
			set { _testUpdatedBy = value; }
		}
		public fsresInspectionTestSubject InspectionTestSubject {
			get { return _inspectionTestSubject; }
			set { _inspectionTestSubject = value; }
		}
		[XmlElement(DataType = "token")]
		public string TestLocation {
			get { return _testLocation; }
			set { _testLocation = value; }
		}
		public bool TestFailed {
			get { return _testFailed; }
			set { _testFailed = value; }
		}
		public bool TestWarning {
			get { return _testWarning; }
			set { _testWarning = value; }
		}
		[XmlElement("InspectionTestRecordField")]
		public fsresInspectionTestRecordField[] InspectionTestRecordField {
			get { return _inspectionTestRecordField; }
			set { _inspectionTestRecordField = value; }
		}
		[XmlElement("InspectionDocument")]
		public fsresInspectionDocument[] InspectionDocument {
			get { return _inspectionDocument; }
			set { _inspectionDocument = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresInspectionTestFieldOption {
		private string _inspectionTestFieldOptionID;
		private string _option;
		private string _parentInspectionTestFieldOptionID;
		private bool _indicatesFailure;
		private bool _indicatesWarning;
		private string _notes;

		[XmlElement(DataType = "integer")]
		public string InspectionTestFieldOptionID {
			get { return _inspectionTestFieldOptionID; }
			set { _inspectionTestFieldOptionID = value; }
		}
		[XmlElement(DataType = "token")]
		public string Option {
			get { return _option; }
			set { _option = value; }
		}
		[XmlElement(DataType = "integer")]
		public string ParentInspectionTestFieldOptionID {
			get { return _parentInspectionTestFieldOptionID; }
			set { _parentInspectionTestFieldOptionID = value; }
		}
		public bool IndicatesFailure {
			get { return _indicatesFailure; }
			set { _indicatesFailure = value; }
		}
		public bool IndicatesWarning {
			get { return _indicatesWarning; }
			set { _indicatesWarning = value; }
		}
		[XmlElement(DataType = "token")]
		public string Notes {
			get { return _notes; }
			set { _notes = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresInspectionTestField {
		private string _inspectionTestFieldID;
		private string _fieldName;
		private string _fieldTitle;
		private string _fieldAbbreviation;
		private string _notes;
		private fsresInspectionTestFieldFieldType _fieldType;
		private string _booleanFieldFailureMode;
		private string _numericFieldMinDecimalPlaces;
		private string _numericFieldMaxDecimalPlaces;
		private string _numericFieldUOMPrefix;
		private string _numericFieldUOMSuffix;
		private bool? _numericFailureIfInRange;
		private decimal? _numericFailureRangeMinimum;
		private decimal? _numericFailureRangeMaximum;
		private bool? _numericWarningIfInRange;
		private decimal? _numericWarningRangeMinimum;
		private decimal? _numericWarningRangeMaximum;
		private bool? _dropDownRestrictToOptions;
		private string _dropDownPopulateWithDataSet;
		private string _dropDownParentInspectionTestFieldID;
		private bool? _dropDownHasFailureOptions;
		private string _numberOfInstances;
		private string _maxNumberOfInstances;
		private string _valueRequired;
		private string _onlyForFollowupTests;
		private string _fieldIndex;
		private fsresInspectionTestFieldOption[] _inspectionTestFieldOption;

		[XmlElement(DataType = "integer")]
		public string InspectionTestFieldID {
			get { return _inspectionTestFieldID; }
			set { _inspectionTestFieldID = value; }
		}
		[XmlElement(DataType = "token")]
		public string FieldName {
			get { return _fieldName; }
			set { _fieldName = value; }
		}
		[XmlElement(DataType = "token")]
		public string FieldTitle {
			get { return _fieldTitle; }
			set { _fieldTitle = value; }
		}
		[XmlElement(DataType = "token")]
		public string FieldAbbreviation {
			get { return _fieldAbbreviation; }
			set { _fieldAbbreviation = value; }
		}
		[XmlElement(DataType = "token")]
		public string Notes {
			get { return _notes; }
			set { _notes = value; }
		}
		public fsresInspectionTestFieldFieldType FieldType {
			get { return _fieldType; }
			set { _fieldType = value; }
		}
		[XmlElement(DataType = "integer")]
		public string BooleanFieldFailureMode {
			get { return _booleanFieldFailureMode; }
			set { _booleanFieldFailureMode = value; }
		}
		[XmlElement(DataType = "integer")]
		public string NumericFieldMinDecimalPlaces {
			get { return _numericFieldMinDecimalPlaces; }
			set { _numericFieldMinDecimalPlaces = value; }
		}
		[XmlElement(DataType = "integer")]
		public string NumericFieldMaxDecimalPlaces {
			get { return _numericFieldMaxDecimalPlaces; }
			set { _numericFieldMaxDecimalPlaces = value; }
		}
		[XmlElement(DataType = "token")]
		public string NumericFieldUOMPrefix {
			get { return _numericFieldUOMPrefix; }
			set { _numericFieldUOMPrefix = value; }
		}
		[XmlElement(DataType = "token")]
		public string NumericFieldUOMSuffix {
			get { return _numericFieldUOMSuffix; }
			set { _numericFieldUOMSuffix = value; }
		}
		public bool NumericFailureIfInRange {
			get {
				if (_numericFailureIfInRange.HasValue)
					return _numericFailureIfInRange.Value;
				else
					return false;
			}
			set {
				_numericFailureIfInRange = value;
			}
		}
		[XmlIgnore]
		public bool NumericFailureIfInRangeSpecified {
			get { return _numericFailureIfInRange.HasValue; }
			set {
				if (value == false) _numericFailureIfInRange = null;
			}
		}
		public decimal NumericFailureRangeMinimum {
			get {
				if (_numericFailureRangeMinimum.HasValue)
					return _numericFailureRangeMinimum.Value;
				else
					return decimal.Zero;
			}
			set {
				_numericFailureRangeMinimum = value;
			}
		}
		[XmlIgnore]
		public bool NumericFailureRangeMinimumSpecified {
			get { return _numericFailureRangeMinimum.HasValue; }
			set {
				if (value == false) _numericFailureRangeMinimum = null;
			}
		}
		public decimal NumericFailureRangeMaximum {
			get {
				if (_numericFailureRangeMaximum.HasValue)
					return _numericFailureRangeMaximum.Value;
				else
					return decimal.Zero;
			}
			set {
				_numericFailureRangeMaximum = value;
			}
		}
		[XmlIgnore]
		public bool NumericFailureRangeMaximumSpecified {
			get { return _numericFailureRangeMaximum.HasValue; }
			set {
				if (value == false) _numericFailureRangeMaximum = null;
			}
		}
		public bool NumericWarningIfInRange {
			get {
				if (_numericWarningIfInRange.HasValue)
					return _numericWarningIfInRange.Value;
				else
					return false;
			}
			set {
				_numericWarningIfInRange = value;
			}
		}
		[XmlIgnore]
		public bool NumericWarningIfInRangeSpecified {
			get { return _numericWarningIfInRange.HasValue; }
			set {
				if (value == false) _numericWarningIfInRange = null;
			}
		}
		public decimal NumericWarningRangeMinimum {
			get {
				if (_numericWarningRangeMinimum.HasValue)
					return _numericWarningRangeMinimum.Value;
				else
					return decimal.Zero;
			}
			set {
				_numericWarningRangeMinimum = value;
			}
		}
		[XmlIgnore]
		public bool NumericWarningRangeMinimumSpecified {
			get { return _numericWarningRangeMinimum.HasValue; }
			set {
				if (value == false) _numericWarningRangeMinimum = null;
			}
		}
		public decimal NumericWarningRangeMaximum {
			get {
				if (_numericWarningRangeMaximum.HasValue)
					return _numericWarningRangeMaximum.Value;
				else
					return decimal.Zero;
			}
			set {
				_numericWarningRangeMaximum = value;
			}
		}
		[XmlIgnore]
		public bool NumericWarningRangeMaximumSpecified {
			get { return _numericWarningRangeMaximum.HasValue; }
			set {
				if (value == false) _numericWarningRangeMaximum = null;
			}
		}
		public bool DropDownRestrictToOptions {
			get {
				if (_dropDownRestrictToOptions.HasValue)
					return _dropDownRestrictToOptions.Value;
				else
					return false;
			}
			set {
				_dropDownRestrictToOptions = value;
			}
		}
		[XmlIgnore]
		public bool DropDownRestrictToOptionsSpecified {
			get { return _dropDownRestrictToOptions.HasValue; }
			set {
				if (value == false) _dropDownRestrictToOptions = null;
			}
		}
		[XmlElement(DataType = "token")]
		public string DropDownPopulateWithDataSet {
			get { return _dropDownPopulateWithDataSet; }
			set { _dropDownPopulateWithDataSet = value; }
		}
		[XmlElement(DataType = "integer")]
		public string DropDownParentInspectionTestFieldID {
			get { return _dropDownParentInspectionTestFieldID; }
			set { _dropDownParentInspectionTestFieldID = value; }
		}
		public bool DropDownHasFailureOptions {
			get {
				if (_dropDownHasFailureOptions.HasValue)
					return _dropDownHasFailureOptions.Value;
				else
					return false;
			}
			set {
				_dropDownHasFailureOptions = value;
			}
		}
		[XmlIgnore]
		public bool DropDownHasFailureOptionsSpecified {
			get { return _dropDownHasFailureOptions.HasValue; }
			set {
				if (value == false) _dropDownHasFailureOptions = null;
			}
		}
		[XmlElement(DataType = "integer")]
		public string NumberOfInstances {
			get { return _numberOfInstances; }
			set { _numberOfInstances = value; }
		}
		[XmlElement(DataType = "integer")]
		public string MaxNumberOfInstances {
			get { return _maxNumberOfInstances; }
			set { _maxNumberOfInstances = value; }
		}
		[XmlElement(DataType = "integer")]
		public string ValueRequired {
			get { return _valueRequired; }
			set { _valueRequired = value; }
		}
		[XmlElement(DataType = "integer")]
		public string OnlyForFollowupTests {
			get { return _onlyForFollowupTests; }
			set { _onlyForFollowupTests = value; }
		}
		[XmlElement(DataType = "integer")]
		public string FieldIndex {
			get { return _fieldIndex; }
			set { _fieldIndex = value; }
		}
		[XmlElement("InspectionTestFieldOption")]
		public fsresInspectionTestFieldOption[] InspectionTestFieldOption {
			get { return _inspectionTestFieldOption; }
			set { _inspectionTestFieldOption = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresInspectionTest {
		private string _inspectionTestID;
		private string _inspectionTestVersionID;
		private string _updateCount;
		private fsresInspectionTestTestPurpose _testPurpose;
		private string _testType;
		private string _category;
		private string _title;
		private string _notes;
		private DateTime _createdDateTime;
		private DateTime? _lastUpdateDateTime;
		private fsresInspectionTestField[] _inspectionTestField;
		private bool _canAddTestRecords;
		private bool _canEditTestRecords;
		private bool _canDeleteTestRecords;

		[XmlElement(DataType = "integer")]
		public string InspectionTestID {
			get { return _inspectionTestID; }
			set { _inspectionTestID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string InspectionTestVersionID {
			get { return _inspectionTestVersionID; }
			set { _inspectionTestVersionID = value; }
		}
		[XmlElement(DataType = "integer")]
		public string UpdateCount {
			get { return _updateCount; }
			set { _updateCount = value; }
		}
		public fsresInspectionTestTestPurpose TestPurpose {
			get { return _testPurpose; }
			set { _testPurpose = value; }
		}
		[XmlElement(DataType = "token")]
		public string TestType {
			get { return _testType; }
			set { _testType = value; }
		}
		[XmlElement(DataType = "token")]
		public string Category {
			get { return _category; }
			set { _category = value; }
		}
		[XmlElement(DataType = "token")]
		public string Title {
			get { return _title; }
			set { _title = value; }
		}
		[XmlElement(DataType = "token")]
		public string Notes {
			get { return _notes; }
			set { _notes = value; }
		}
		public DateTime CreatedDateTime {
			get { return _createdDateTime; }
			set { _createdDateTime = value; }
		}
		public DateTime LastUpdateDateTime {
			get {
				if (_lastUpdateDateTime.HasValue)
					return _lastUpdateDateTime.Value;
				else
					return default;
			}
			set {
				_lastUpdateDateTime = value;
			}
		}
		[XmlIgnore]
		public bool LastUpdateDateTimeSpecified {
			get { return _lastUpdateDateTime.HasValue; }
			set {
				if (value == false) _lastUpdateDateTime = null;
			}
		}
		[XmlElement("InspectionTestField")]
		public fsresInspectionTestField[] InspectionTestField {
			get { return _inspectionTestField; }
			set { _inspectionTestField = value; }
		}
		public bool CanAddTestRecords {
			get { return _canAddTestRecords; }
			set { _canAddTestRecords = value; }
		}
		public bool CanEditTestRecords {
			get { return _canEditTestRecords; }
			set { _canEditTestRecords = value; }
		}
		public bool CanDeleteTestRecords {
			get { return _canDeleteTestRecords; }
			set { _canDeleteTestRecords = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresGetDrawings_Drawing {
		private string _drawingNumber;
		private string _description;
		private string _approvalStatus;
		private string _revision;
		private string _assemblyQuantity;
		private string _totalQuantity;
		private fsDecimalWithUOM _weight;
		private fsresGetDrawings_DrawingInspectionTest[] _inspectionTest;
		private fsresFileData _latestRevisionFile;

		[XmlElement(DataType = "token")]
		public string DrawingNumber {
			get { return _drawingNumber; }
			set { _drawingNumber = value; }
		}
		[XmlElement(DataType = "token")]
		public string Description {
			get { return _description; }
			set { _description = value; }
		}
		[XmlElement(DataType = "token")]
		public string ApprovalStatus {
			get { return _approvalStatus; }
			set { _approvalStatus = value; }
		}
		[XmlElement(DataType = "token")]
		public string Revision {
			get { return _revision; }
			set { _revision = value; }
		}
		[XmlElement(DataType = "integer")]
		public string AssemblyQuantity {
			get { return _assemblyQuantity; }
			set { _assemblyQuantity = value; }
		}
		[XmlElement(DataType = "integer")]
		public string TotalQuantity {
			get { return _totalQuantity; }
			set { _totalQuantity = value; }
		}
		public fsDecimalWithUOM Weight {
			get { return _weight; }
			set { _weight = value; }
		}
		[XmlElement("InspectionTest")]
		public fsresGetDrawings_DrawingInspectionTest[] InspectionTest {
			get { return _inspectionTest; }
			set { _inspectionTest = value; }
		}
		public fsresFileData LatestRevisionFile {
			get { return _latestRevisionFile; }
			set { _latestRevisionFile = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresGetDrawings_DrawingInspectionTest {
		private string _index;
		private bool _hasFailures;
		private string _value;

		[XmlAttribute(DataType = "integer")]
		public string Index {
			get { return _index; }
			set { _index = value; }
		}
		[XmlAttribute]
		public bool HasFailures {
			get { return _hasFailures; }
			set { _hasFailures = value; }
		}
		[XmlText(DataType = "integer")]
		public string Value {
			get { return _value; }
			set { _value = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresGetDocument_Document {
		private string _documentID;
		private string _fileSource;
		private string _documentText;
		private string _documentReferenceText;
		private fsresFileData _fileData;

		[XmlElement(DataType = "token")]
		public string DocumentID {
			get { return _documentID; }
			set { _documentID = value; }
		}
		[XmlElement(DataType = "token")]
		public string FileSource {
			get { return _fileSource; }
			set { _fileSource = value; }
		}
		[XmlElement(DataType = "token")]
		public string DocumentText {
			get { return _documentText; }
			set { _documentText = value; }
		}
		[XmlElement(DataType = "token")]
		public string DocumentReferenceText {
			get { return _documentReferenceText; }
			set { _documentReferenceText = value; }
		}
		public fsresFileData FileData {
			get { return _fileData; }
			set { _fileData = value; }
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.8.9221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class fsresGetCutList_CutListItemPart {
		private string _productionControlID;
		private string _jobNumber;
		private string _drawingNumber;
		private string _drawingRevision;
		private fsresFileData _drawingFile;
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
		private string _category;
		private string _subCategory;
		private string _payCategory;
		private string _remark;
		private string _cNCFileID;
		private string _cNCFormat;
		private string _instanceNumbers;

		[XmlElement(DataType = "integer")]
		public string ProductionControlID {
			get { return _productionControlID; }
			set { _productionControlID = value; }
		}
		[XmlElement(DataType = "token")]
		public string JobNumber {
			get { return _jobNumber; }
			set { _jobNumber = value; }
		}
		[XmlElement(DataType = "token")]
		public string DrawingNumber {
			get { return _drawingNumber; }
			set { _drawingNumber = value; }
		}
		[XmlElement(DataType = "token")]
		public string DrawingRevision {
			get { return _drawingRevision; }
			set { _drawingRevision = value; }
		}
		public fsresFileData DrawingFile {
			get { return _drawingFile; }
			set { _drawingFile = value; }
		}
		[XmlElement(DataType = "token")]
		public string MainMark {
			get { return _mainMark; }
			set { _mainMark = value; }
		}
		[XmlElement(DataType = "token")]
		public string PieceMark {
			get { return _pieceMark; }
			set { _pieceMark = value; }
		}
		[XmlElement(DataType = "token")]
		public string Sequence {
			get { return _sequence; }
			set { _sequence = value; }
		}
		[XmlElement(DataType = "token")]
		public string LotNumber {
			get { return _lotNumber; }
			set { _lotNumber = value; }
		}
		[XmlElement(DataType = "token")]
		public string WorkPackageNumber {
			get { return _workPackageNumber; }
			set { _workPackageNumber = value; }
		}
		[XmlElement(DataType = "integer")]
		public string Quantity {
			get { return _quantity; }
			set { _quantity = value; }
		}
		public fsDecimalWithUOM Width {
			get { return _width; }
			set { _width = value; }
		}
		public fsDecimalWithUOM Length {
			get { return _length; }
			set { _length = value; }
		}
		public fsDecimalWithUOM Area {
			get { return _area; }
			set { _area = value; }
		}
		[XmlElement(DataType = "token")]
		public string ApprovalStatusCode {
			get { return _approvalStatusCode; }
			set { _approvalStatusCode = value; }
		}
		[XmlElement(DataType = "token")]
		public string ApprovalStatusPurpose {
			get { return _approvalStatusPurpose; }
			set { _approvalStatusPurpose = value; }
		}
		[XmlElement(DataType = "token")]
		public string Category {
			get { return _category; }
			set { _category = value; }
		}
		[XmlElement(DataType = "token")]
		public string SubCategory {
			get { return _subCategory; }
			set { _subCategory = value; }
		}
		[XmlElement(DataType = "token")]
		public string PayCategory {
			get { return _payCategory; }
			set { _payCategory = value; }
		}
		[XmlElement(DataType = "token")]
		public string Remark {
			get { return _remark; }
			set { _remark = value; }
		}
		[XmlElement(DataType = "integer")]
		public string CNCFileID {
			get { return _cNCFileID; }
			set { _cNCFileID = value; }
		}
		[XmlElement(DataType = "token")]
		public string CNCFormat {
			get { return _cNCFormat; }
			set { _cNCFormat = value; }
		}
		[XmlElement(DataType = "token")]
		public string InstanceNumbers {
			get { return _instanceNumbers; }
			set { _instanceNumbers = value; }
		}
	}
}
