using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetCutList_PlannedInventoryItem
    {

        private string _pONumberField;

        private string _heatNumberField;

        private string _heatSerialNumberField;

        private string _locationField;

        private string _secondaryLocationField;

        private string _partNumberField;

        private string _remnantIDField;

        private string _remnantNameField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string PONumber
        {
            get
            {
                return this._pONumberField;
            }
            set
            {
                this._pONumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string HeatNumber
        {
            get
            {
                return this._heatNumberField;
            }
            set
            {
                this._heatNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string HeatSerialNumber
        {
            get
            {
                return this._heatSerialNumberField;
            }
            set
            {
                this._heatSerialNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Location
        {
            get
            {
                return this._locationField;
            }
            set
            {
                this._locationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string SecondaryLocation
        {
            get
            {
                return this._secondaryLocationField;
            }
            set
            {
                this._secondaryLocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string PartNumber
        {
            get
            {
                return this._partNumberField;
            }
            set
            {
                this._partNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string RemnantID
        {
            get
            {
                return this._remnantIDField;
            }
            set
            {
                this._remnantIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string RemnantName
        {
            get
            {
                return this._remnantNameField;
            }
            set
            {
                this._remnantNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetCutList_CutListItem
    {
        private string profileName = string.Empty;

        private string _cutListItemIDField;

        private string _cutListSerialNumberField;

        private string _plannedInventoryItemIDField;

        private bool _onOrderField;

        private fsresGetCutList_CutListItemStatus? _statusField;

        private string _dateTimeCutField;

        private string _shapeField;

        private string _gradeField;

        private fsDimensionsWithMetric _dimensionsField;

        private fsDecimalWithUOM _widthField;

        private fsDecimalWithUOM _lengthField;

        private fsDecimalWithUOM _areaField;

        private fsDecimalWithUOM _weightField;

        private fsDecimalWithUOM _kerfField;

        private fsDecimalWithUOM _expectedDropField;

        private decimal? _expectedPercentDropField;

        private bool? _hasNestImageField;

        private bool? _hasCNCDataField;

        private bool? _hasNestDataField;

        private string _nestDataFilenameField;

        private string _actualPONumberField;

        private string _actualBillOfLadingNumberField;

        private string _actualCountryOfOriginField;

        private string _actualHeatNumberField;

        private string _actualHeatSerialNumberField;

        private fsDecimalWithUOM _actualDropWidthField;

        private fsDecimalWithUOM _actualDropLengthField;

        private string _actualDropLocationField;

        private string _actualDropSecondaryLocationField;

        private string _nestIDField;

        private string _nestExtra1Field;

        private string _nestExtra2Field;

        private string _dateTimeUpdatedField;

        private fsresGetCutList_PlannedInventoryItem _plannedInventoryItemField;

        private fsresGetCutList_CutListItemPart[] _cutListItemPartField;

        private object profileRow;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string CutListItemID
        {
            get
            {
                return this._cutListItemIDField;
            }
            set
            {
                this._cutListItemIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string CutListSerialNumber
        {
            get
            {
                return this._cutListSerialNumberField;
            }
            set
            {
                this._cutListSerialNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string PlannedInventoryItemID
        {
            get
            {
                return this._plannedInventoryItemIDField;
            }
            set
            {
                this._plannedInventoryItemIDField = value;
            }
        }

        public bool OnOrder
        {
            get
            {
                return this._onOrderField;
            }
            set
            {
                this._onOrderField = value;
            }
        }

        public fsresGetCutList_CutListItemStatus Status
        {
            get
            {
                return this._statusField.HasValue ? this._statusField.Value : fsresGetCutList_CutListItemStatus.Complete;
            }
            set
            {
                this._statusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified
        {
            get
            {
                return this._statusField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._statusField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string DateTimeCut
        {
            get
            {
                return this._dateTimeCutField;
            }
            set
            {
                this._dateTimeCutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Shape
        {
            get
            {
                return this._shapeField;
            }
            set
            {
                this._shapeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Grade
        {
            get
            {
                return this._gradeField;
            }
            set
            {
                this._gradeField = value;
            }
        }

        public fsDimensionsWithMetric Dimensions
        {
            get
            {
                return this._dimensionsField;
            }
            set
            {
                this._dimensionsField = value;
            }
        }

        public fsDecimalWithUOM Width
        {
            get
            {
                return this._widthField;
            }
            set
            {
                this._widthField = value;
            }
        }

        public fsDecimalWithUOM Length
        {
            get
            {
                return this._lengthField;
            }
            set
            {
                this._lengthField = value;
            }
        }

        public fsDecimalWithUOM Area
        {
            get
            {
                return this._areaField;
            }
            set
            {
                this._areaField = value;
            }
        }

        public fsDecimalWithUOM Weight
        {
            get
            {
                return this._weightField;
            }
            set
            {
                this._weightField = value;
            }
        }

        public fsDecimalWithUOM Kerf
        {
            get
            {
                return this._kerfField;
            }
            set
            {
                this._kerfField = value;
            }
        }

        public fsDecimalWithUOM ExpectedDrop
        {
            get
            {
                return this._expectedDropField;
            }
            set
            {
                this._expectedDropField = value;
            }
        }

        public decimal ExpectedPercentDrop
        {
            get
            {
                return this._expectedPercentDropField.HasValue ? this._expectedPercentDropField.Value : decimal.Zero;
            }
            set
            {
                this._expectedPercentDropField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpectedPercentDropSpecified
        {
            get
            {
                return this._expectedPercentDropField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._expectedPercentDropField = null;
                }
            }
        }

        public bool HasNestImage
        {
            get
            {
                return this._hasNestImageField.HasValue && this._hasNestImageField.Value;
            }
            set
            {
                this._hasNestImageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasNestImageSpecified
        {
            get
            {
                return this._hasNestImageField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._hasNestImageField = null;
                }
            }
        }

        public bool HasCNCData
        {
            get
            {
                return this._hasCNCDataField.HasValue && this._hasCNCDataField.Value;
            }
            set
            {
                this._hasCNCDataField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasCNCDataSpecified
        {
            get
            {
                return this._hasCNCDataField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._hasCNCDataField = null;
                }
            }
        }

        public bool HasNestData
        {
            get
            {
                return this._hasNestDataField.HasValue && this._hasNestDataField.Value;
            }
            set
            {
                this._hasNestDataField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasNestDataSpecified
        {
            get
            {
                return this._hasNestDataField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._hasNestDataField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string NestDataFilename
        {
            get
            {
                return this._nestDataFilenameField;
            }
            set
            {
                this._nestDataFilenameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualPONumber
        {
            get
            {
                return this._actualPONumberField;
            }
            set
            {
                this._actualPONumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualBillOfLadingNumber
        {
            get
            {
                return this._actualBillOfLadingNumberField;
            }
            set
            {
                this._actualBillOfLadingNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualCountryOfOrigin
        {
            get
            {
                return this._actualCountryOfOriginField;
            }
            set
            {
                this._actualCountryOfOriginField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualHeatNumber
        {
            get
            {
                return this._actualHeatNumberField;
            }
            set
            {
                this._actualHeatNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualHeatSerialNumber
        {
            get
            {
                return this._actualHeatSerialNumberField;
            }
            set
            {
                this._actualHeatSerialNumberField = value;
            }
        }

        public fsDecimalWithUOM ActualDropWidth
        {
            get
            {
                return this._actualDropWidthField;
            }
            set
            {
                this._actualDropWidthField = value;
            }
        }

        public fsDecimalWithUOM ActualDropLength
        {
            get
            {
                return this._actualDropLengthField;
            }
            set
            {
                this._actualDropLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualDropLocation
        {
            get
            {
                return this._actualDropLocationField;
            }
            set
            {
                this._actualDropLocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ActualDropSecondaryLocation
        {
            get
            {
                return this._actualDropSecondaryLocationField;
            }
            set
            {
                this._actualDropSecondaryLocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string NestID
        {
            get
            {
                return this._nestIDField;
            }
            set
            {
                this._nestIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string NestExtra1
        {
            get
            {
                return this._nestExtra1Field;
            }
            set
            {
                this._nestExtra1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string NestExtra2
        {
            get
            {
                return this._nestExtra2Field;
            }
            set
            {
                this._nestExtra2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string DateTimeUpdated
        {
            get
            {
                return this._dateTimeUpdatedField;
            }
            set
            {
                this._dateTimeUpdatedField = value;
            }
        }

        public fsresGetCutList_PlannedInventoryItem PlannedInventoryItem
        {
            get
            {
                return this._plannedInventoryItemField;
            }
            set
            {
                this._plannedInventoryItemField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CutListItemPart")]
        public fsresGetCutList_CutListItemPart[] CutListItemPart
        {
            get
            {
                return this._cutListItemPartField;
            }
            set
            {
                this._cutListItemPartField = value;
            }
        }

        public string SpProfileName { get => profileName; set => profileName = value; }
        public object SpProfileRow { get => profileRow; set => profileRow = value; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetCategories_Category
    {

        private string _categoryField;

        private string _mainMemberQuantityField;

        private string _totalQuantityField;

        private fsDecimalWithUOM _weightField;

        private fsresGetCategories_CategoryInspectionTest[] _inspectionTestField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Category
        {
            get
            {
                return this._categoryField;
            }
            set
            {
                this._categoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string MainMemberQuantity
        {
            get
            {
                return this._mainMemberQuantityField;
            }
            set
            {
                this._mainMemberQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string TotalQuantity
        {
            get
            {
                return this._totalQuantityField;
            }
            set
            {
                this._totalQuantityField = value;
            }
        }

        public fsDecimalWithUOM Weight
        {
            get
            {
                return this._weightField;
            }
            set
            {
                this._weightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresGetCategories_CategoryInspectionTest[] InspectionTest
        {
            get
            {
                return this._inspectionTestField;
            }
            set
            {
                this._inspectionTestField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetCategories_CategoryInspectionTest
    {

        private string _indexField;

        private bool _hasFailuresField;

        private string _valueField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Index
        {
            get
            {
                return this._indexField;
            }
            set
            {
                this._indexField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasFailures
        {
            get
            {
                return this._hasFailuresField;
            }
            set
            {
                this._hasFailuresField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute(DataType = "integer")]
        public string Value
        {
            get
            {
                return this._valueField;
            }
            set
            {
                this._valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetAssemblies_BillOfMaterials
    {

        private bool? _mainPieceField;

        private string _pieceMarkField;

        private string _quantityField;

        private string _quantityTFSField;

        private string _shapeField;

        private fsDimensionsWithMetric _dimensionsField;

        private string _gradeField;

        private fsDecimalWithUOM _lengthField;

        private string _finishField;

        private string _referenceNumberField;

        private string _remarkField;

        private string _routeField;

        private string _categoryField;

        private string _subCategoryField;

        private string _payCategoryField;

        private string _intermediateShippingFirmField;

        private bool? _accessoryPieceTrackingField;

        private bool? _accessoryLoadTrackingField;

        private fsDecimalWithUOM _weightField;

        private fsresGetAssemblies_BillOfMaterialsInspectionTest[] _inspectionTestField;

        public bool MainPiece
        {
            get
            {
                return this._mainPieceField.HasValue && this._mainPieceField.Value;
            }
            set
            {
                this._mainPieceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MainPieceSpecified
        {
            get
            {
                return this._mainPieceField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._mainPieceField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string PieceMark
        {
            get
            {
                return this._pieceMarkField;
            }
            set
            {
                this._pieceMarkField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Quantity
        {
            get
            {
                return this._quantityField;
            }
            set
            {
                this._quantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string QuantityTFS
        {
            get
            {
                return this._quantityTFSField;
            }
            set
            {
                this._quantityTFSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Shape
        {
            get
            {
                return this._shapeField;
            }
            set
            {
                this._shapeField = value;
            }
        }

        public fsDimensionsWithMetric Dimensions
        {
            get
            {
                return this._dimensionsField;
            }
            set
            {
                this._dimensionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Grade
        {
            get
            {
                return this._gradeField;
            }
            set
            {
                this._gradeField = value;
            }
        }

        public fsDecimalWithUOM Length
        {
            get
            {
                return this._lengthField;
            }
            set
            {
                this._lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Finish
        {
            get
            {
                return this._finishField;
            }
            set
            {
                this._finishField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ReferenceNumber
        {
            get
            {
                return this._referenceNumberField;
            }
            set
            {
                this._referenceNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Remark
        {
            get
            {
                return this._remarkField;
            }
            set
            {
                this._remarkField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Route
        {
            get
            {
                return this._routeField;
            }
            set
            {
                this._routeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Category
        {
            get
            {
                return this._categoryField;
            }
            set
            {
                this._categoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string SubCategory
        {
            get
            {
                return this._subCategoryField;
            }
            set
            {
                this._subCategoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string PayCategory
        {
            get
            {
                return this._payCategoryField;
            }
            set
            {
                this._payCategoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string IntermediateShippingFirm
        {
            get
            {
                return this._intermediateShippingFirmField;
            }
            set
            {
                this._intermediateShippingFirmField = value;
            }
        }

        public bool AccessoryPieceTracking
        {
            get
            {
                return this._accessoryPieceTrackingField.HasValue && this._accessoryPieceTrackingField.Value;
            }
            set
            {
                this._accessoryPieceTrackingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccessoryPieceTrackingSpecified
        {
            get
            {
                return this._accessoryPieceTrackingField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._accessoryPieceTrackingField = null;
                }
            }
        }

        public bool AccessoryLoadTracking
        {
            get
            {
                return this._accessoryLoadTrackingField.HasValue && this._accessoryLoadTrackingField.Value;
            }
            set
            {
                this._accessoryLoadTrackingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccessoryLoadTrackingSpecified
        {
            get
            {
                return this._accessoryLoadTrackingField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._accessoryLoadTrackingField = null;
                }
            }
        }

        public fsDecimalWithUOM Weight
        {
            get
            {
                return this._weightField;
            }
            set
            {
                this._weightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresGetAssemblies_BillOfMaterialsInspectionTest[] InspectionTest
        {
            get
            {
                return this._inspectionTestField;
            }
            set
            {
                this._inspectionTestField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetAssemblies_BillOfMaterialsInspectionTest
    {

        private string _indexField;

        private bool _hasFailuresField;

        private string _valueField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Index
        {
            get
            {
                return this._indexField;
            }
            set
            {
                this._indexField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasFailures
        {
            get
            {
                return this._hasFailuresField;
            }
            set
            {
                this._hasFailuresField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute(DataType = "integer")]
        public string Value
        {
            get
            {
                return this._valueField;
            }
            set
            {
                this._valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetAssemblies_AssemblySequence
    {

        private string _sequenceField;

        private string _lotNumberField;

        private string _quantityField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Sequence
        {
            get
            {
                return this._sequenceField;
            }
            set
            {
                this._sequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string LotNumber
        {
            get
            {
                return this._lotNumberField;
            }
            set
            {
                this._lotNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Quantity
        {
            get
            {
                return this._quantityField;
            }
            set
            {
                this._quantityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetAssemblies_Assembly
    {

        private string _mainMarkField;

        private string _drawingNumberField;

        private string _approvalStatusField;

        private string _approvalStatusDescriptionField;

        private string _approvalStatusPurposeField;

        private string _assemblyQuantityField;

        private string _totalQuantityField;

        private fsDecimalWithUOM _weightField;

        private fsresGetAssemblies_AssemblyInspectionTest[] _inspectionTestField;

        private fsresGetAssemblies_AssemblySequence[] _assemblySequenceField;

        private fsresGetAssemblies_BillOfMaterials[] _billOfMaterialsField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string MainMark
        {
            get
            {
                return this._mainMarkField;
            }
            set
            {
                this._mainMarkField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string DrawingNumber
        {
            get
            {
                return this._drawingNumberField;
            }
            set
            {
                this._drawingNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ApprovalStatus
        {
            get
            {
                return this._approvalStatusField;
            }
            set
            {
                this._approvalStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ApprovalStatusDescription
        {
            get
            {
                return this._approvalStatusDescriptionField;
            }
            set
            {
                this._approvalStatusDescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ApprovalStatusPurpose
        {
            get
            {
                return this._approvalStatusPurposeField;
            }
            set
            {
                this._approvalStatusPurposeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string AssemblyQuantity
        {
            get
            {
                return this._assemblyQuantityField;
            }
            set
            {
                this._assemblyQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string TotalQuantity
        {
            get
            {
                return this._totalQuantityField;
            }
            set
            {
                this._totalQuantityField = value;
            }
        }

        public fsDecimalWithUOM Weight
        {
            get
            {
                return this._weightField;
            }
            set
            {
                this._weightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("InspectionTest")]
        public fsresGetAssemblies_AssemblyInspectionTest[] InspectionTest
        {
            get
            {
                return this._inspectionTestField;
            }
            set
            {
                this._inspectionTestField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AssemblySequence")]
        public fsresGetAssemblies_AssemblySequence[] AssemblySequence
        {
            get
            {
                return this._assemblySequenceField;
            }
            set
            {
                this._assemblySequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("BillOfMaterials")]
        public fsresGetAssemblies_BillOfMaterials[] BillOfMaterials
        {
            get
            {
                return this._billOfMaterialsField;
            }
            set
            {
                this._billOfMaterialsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresGetAssemblies_AssemblyInspectionTest
    {

        private string _indexField;

        private bool _hasFailuresField;

        private string _valueField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string Index
        {
            get
            {
                return this._indexField;
            }
            set
            {
                this._indexField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasFailures
        {
            get
            {
                return this._hasFailuresField;
            }
            set
            {
                this._hasFailuresField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute(DataType = "integer")]
        public string Value
        {
            get
            {
                return this._valueField;
            }
            set
            {
                this._valueField = value;
            }
        }
    }
        
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresInputDisplayUnits
    {

        private fsresInputDisplayUnitsSizeUOM _sizeUOMField;

        private fsresInputDisplayUnitsLengthUOM _lengthUOMField;

        private string _lengthTypeIDMetricField;

        private string _lengthTypeIDImperialField;

        private fsresInputDisplayUnitsWeightUOM _weightUOMField;

        private fsresInputDisplayUnitsPriceUOM _priceUOMField;

        public fsresInputDisplayUnitsSizeUOM SizeUOM
        {
            get
            {
                return this._sizeUOMField;
            }
            set
            {
                this._sizeUOMField = value;
            }
        }

        public fsresInputDisplayUnitsLengthUOM LengthUOM
        {
            get
            {
                return this._lengthUOMField;
            }
            set
            {
                this._lengthUOMField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string LengthTypeIDMetric
        {
            get
            {
                return this._lengthTypeIDMetricField;
            }
            set
            {
                this._lengthTypeIDMetricField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string LengthTypeIDImperial
        {
            get
            {
                return this._lengthTypeIDImperialField;
            }
            set
            {
                this._lengthTypeIDImperialField = value;
            }
        }

        public fsresInputDisplayUnitsWeightUOM WeightUOM
        {
            get
            {
                return this._weightUOMField;
            }
            set
            {
                this._weightUOMField = value;
            }
        }

        public fsresInputDisplayUnitsPriceUOM PriceUOM
        {
            get
            {
                return this._priceUOMField;
            }
            set
            {
                this._priceUOMField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresFilter
    {

        private string _filterTypeField;

        private fsresFilterFilterValue _filterValueField;

        private fsresFilterFilterValueMax _filterValueMaxField;

        private string _filterDisplayField;

        private fsresFilterMatchType? _matchTypeField;

        private fsresFilters[] _filtersField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string FilterType
        {
            get
            {
                return this._filterTypeField;
            }
            set
            {
                this._filterTypeField = value;
            }
        }

        public fsresFilterFilterValue FilterValue
        {
            get
            {
                return this._filterValueField;
            }
            set
            {
                this._filterValueField = value;
            }
        }

        public fsresFilterFilterValueMax FilterValueMax
        {
            get
            {
                return this._filterValueMaxField;
            }
            set
            {
                this._filterValueMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string FilterDisplay
        {
            get
            {
                return this._filterDisplayField;
            }
            set
            {
                this._filterDisplayField = value;
            }
        }

        public fsresFilterMatchType MatchType
        {
            get
            {
                return this._matchTypeField.HasValue ? this._matchTypeField.Value : fsresFilterMatchType.EXACT;
            }
            set
            {
                this._matchTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MatchTypeSpecified
        {
            get
            {
                return this._matchTypeField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._matchTypeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Filters")]
        public fsresFilters[] Filters
        {
            get
            {
                return this._filtersField;
            }
            set
            {
                this._filtersField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsresFilterFilterValue
    {

        private fsUOM? _uOMField;

        private string _valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM
        {
            get
            {
                return this._uOMField.HasValue ? this._uOMField.Value : fsUOM.@in;
            }
            set
            {
                this._uOMField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UOMSpecified
        {
            get
            {
                return this._uOMField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._uOMField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlTextAttribute(DataType = "token")]
        public string Value
        {
            get
            {
                return this._valueField;
            }
            set
            {
                this._valueField = value;
            }
        }
    }
}
