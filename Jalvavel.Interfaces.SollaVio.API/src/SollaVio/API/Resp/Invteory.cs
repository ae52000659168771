using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresInventoryRecord
{

    private fsresInventoryRecordType _type;

    private string _id;

    private string _quantity;

    private string _shape;

    private fsDimensionsWithMetric _dimensions;

    private string _grade;

    private fsDecimalWithUOM _thickness;

    private fsDecimalWithUOM _width;

    private fsDecimalWithUOM _length;

    private fsDecimalWithUOM _weight;

    private fsCurrencyUnit _currentPrice;

    private fsCurrency _valuation;

    private System.Nullable<System.DateTime> _originalDate;

    private fsCurrencyUnit _originalPrice;

    private string _job;

    private string _location;

    private string _secondaryLocation;

    private string _heatNo;

    private string _heatSerialNo;

    private string _billOfLadingNo;

    private string _countryOfOrigin;

    private string _pONumber;

    private string _supplier;

    private System.Nullable<System.DateTime> _deliveryDate;

    private string _remarks;

    private string _onOrder;

    private string _referenceNumber;

    private string _partNumber;

    private string _pOItemNumber;

    private string _millMark;

    private string _sequence;

    private string _lotNumber;

    private string _category;

    private string _subCategory;

    private System.Nullable<decimal> _releaseNumber;

    private fsDecimalWithUOM _kerf;

    private fsDecimalWithUOM _kerfRipCut;

    private fsDecimalWithUOM _kerfCrossCut;

    private System.Nullable<decimal> _percentCombined;

    private string _remnantID;

    private string _externalInventoryID;

    private string _externalInventoryLinkID;

    private string _nestID;

    private string _tFSJob;

    private System.Nullable<System.DateTime> _tFSDate;

    private System.Nullable<System.DateTime> _tFSTime;

    public fsresInventoryRecordType Type
    {
        get
        {
            return this._type;
        }
        set
        {
            this._type = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string ID
    {
        get
        {
            return this._id;
        }
        set
        {
            this._id = value;
        }
    }

    [XmlElement(DataType = "integer")]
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

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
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

    public fsDecimalWithUOM Thickness
    {
        get
        {
            return this._thickness;
        }
        set
        {
            this._thickness = value;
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

    public fsCurrencyUnit CurrentPrice
    {
        get
        {
            return this._currentPrice;
        }
        set
        {
            this._currentPrice = value;
        }
    }

    public fsCurrency Valuation
    {
        get
        {
            return this._valuation;
        }
        set
        {
            this._valuation = value;
        }
    }

    [XmlElement(DataType = "date")]
    public System.DateTime OriginalDate
    {
        get
        {
            if ((this._originalDate.HasValue == true))
            {
                return this._originalDate.Value;
            }
            else
            {
                return default(System.DateTime);
            }
        }
        set
        {
            this._originalDate = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool OriginalDateSpecified
    {
        get
        {
            return this._originalDate.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._originalDate = null;
            }
        }
    }

    public fsCurrencyUnit OriginalPrice
    {
        get
        {
            return this._originalPrice;
        }
        set
        {
            this._originalPrice = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string Job
    {
        get
        {
            return this._job;
        }
        set
        {
            this._job = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
    public string HeatNo
    {
        get
        {
            return this._heatNo;
        }
        set
        {
            this._heatNo = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string HeatSerialNo
    {
        get
        {
            return this._heatSerialNo;
        }
        set
        {
            this._heatSerialNo = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string BillOfLadingNo
    {
        get
        {
            return this._billOfLadingNo;
        }
        set
        {
            this._billOfLadingNo = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string CountryOfOrigin
    {
        get
        {
            return this._countryOfOrigin;
        }
        set
        {
            this._countryOfOrigin = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
    public string Supplier
    {
        get
        {
            return this._supplier;
        }
        set
        {
            this._supplier = value;
        }
    }

    [XmlElement(DataType = "date")]
    public System.DateTime DeliveryDate
    {
        get
        {
            if ((this._deliveryDate.HasValue == true))
            {
                return this._deliveryDate.Value;
            }
            else
            {
                return default(System.DateTime);
            }
        }
        set
        {
            this._deliveryDate = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool DeliveryDateSpecified
    {
        get
        {
            return this._deliveryDate.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._deliveryDate = null;
            }
        }
    }

    [XmlElement(DataType = "token")]
    public string Remarks
    {
        get
        {
            return this._remarks;
        }
        set
        {
            this._remarks = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
    public string ReferenceNumber
    {
        get
        {
            return this._referenceNumber;
        }
        set
        {
            this._referenceNumber = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string PartNumber
    {
        get
        {
            return this._partNumber;
        }
        set
        {
            this._partNumber = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string POItemNumber
    {
        get
        {
            return this._pOItemNumber;
        }
        set
        {
            this._pOItemNumber = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string MillMark
    {
        get
        {
            return this._millMark;
        }
        set
        {
            this._millMark = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string Sequence
    {
        get
        {
            return this._sequence;
        }
        set
        {
            this._sequence = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string LotNumber
    {
        get
        {
            return this._lotNumber;
        }
        set
        {
            this._lotNumber = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string Category
    {
        get
        {
            return this._category;
        }
        set
        {
            this._category = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string SubCategory
    {
        get
        {
            return this._subCategory;
        }
        set
        {
            this._subCategory = value;
        }
    }

    public decimal ReleaseNumber
    {
        get
        {
            if ((this._releaseNumber.HasValue == true))
            {
                return this._releaseNumber.Value;
            }
            else
            {
                return decimal.Zero;
            }
        }
        set
        {
            this._releaseNumber = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool ReleaseNumberSpecified
    {
        get
        {
            return this._releaseNumber.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._releaseNumber = null;
            }
        }
    }

    public fsDecimalWithUOM Kerf
    {
        get
        {
            return this._kerf;
        }
        set
        {
            this._kerf = value;
        }
    }

    public fsDecimalWithUOM KerfRipCut
    {
        get
        {
            return this._kerfRipCut;
        }
        set
        {
            this._kerfRipCut = value;
        }
    }

    public fsDecimalWithUOM KerfCrossCut
    {
        get
        {
            return this._kerfCrossCut;
        }
        set
        {
            this._kerfCrossCut = value;
        }
    }

    public decimal PercentCombined
    {
        get
        {
            if ((this._percentCombined.HasValue == true))
            {
                return this._percentCombined.Value;
            }
            else
            {
                return decimal.Zero;
            }
        }
        set
        {
            this._percentCombined = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool PercentCombinedSpecified
    {
        get
        {
            return this._percentCombined.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._percentCombined = null;
            }
        }
    }

    [XmlElement(DataType = "token")]
    public string RemnantID
    {
        get
        {
            return this._remnantID;
        }
        set
        {
            this._remnantID = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string ExternalInventoryID
    {
        get
        {
            return this._externalInventoryID;
        }
        set
        {
            this._externalInventoryID = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string ExternalInventoryLinkID
    {
        get
        {
            return this._externalInventoryLinkID;
        }
        set
        {
            this._externalInventoryLinkID = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
    public string TFSJob
    {
        get
        {
            return this._tFSJob;
        }
        set
        {
            this._tFSJob = value;
        }
    }

    [XmlElement(DataType = "date")]
    public System.DateTime TFSDate
    {
        get
        {
            if ((this._tFSDate.HasValue == true))
            {
                return this._tFSDate.Value;
            }
            else
            {
                return default(System.DateTime);
            }
        }
        set
        {
            this._tFSDate = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool TFSDateSpecified
    {
        get
        {
            return this._tFSDate.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._tFSDate = null;
            }
        }
    }

    [XmlElement(DataType = "time")]
    public System.DateTime TFSTime
    {
        get
        {
            if ((this._tFSTime.HasValue == true))
            {
                return this._tFSTime.Value;
            }
            else
            {
                return default(System.DateTime);
            }
        }
        set
        {
            this._tFSTime = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool TFSTimeSpecified
    {
        get
        {
            return this._tFSTime.HasValue;
        }
        set
        {
            if ((value == false))
            {
                this._tFSTime = null;
            }
        }
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("{0}; ", Type.ToString().PadRight(8));
        sb.AppendFormat("{0}; ", ID);
        sb.AppendFormat("{0}; ", NestID);
        sb.AppendFormat("{0}; ", OnOrder == "1" ? "ORDER" : "STOCK");
        sb.AppendFormat("{0} {1}; ", !string.IsNullOrWhiteSpace(Job) ? "RES. " : "FREE", !string.IsNullOrWhiteSpace(Job) ? Job : "");
        sb.AppendFormat("{0}; ", Shape);
        sb.AppendFormat("{0} {1}; ", Dimensions.Value, Dimensions.Metric ? "[m]" : "");
        sb.AppendFormat("{0}; ", Grade);
        sb.AppendFormat("{0} {1}; ", Width != null ? Width.Value.ToString() : "NO WIDTH", Width != null ? Width.UOM.ToString() : "");
        sb.AppendFormat("{0} {1}; ", Length.Value, Length.UOM.ToString());
        sb.AppendFormat("{0} {1}; ", Weight.Value, Weight.UOM.ToString());
        sb.AppendFormat("{0}; ", HeatNo);
        sb.AppendFormat("{0}; ", Location);
        sb.AppendFormat("{0}; ", SecondaryLocation);
        return sb.ToString();
    }
    public static string TitleString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("TYPE    ; ");
        sb.Append("ID; ");
        sb.Append("DISPO; ");
        sb.Append("JOB; ");
        sb.Append("SHP; ");
        sb.Append("DIM; ");
        sb.Append("GRD; ");
        sb.Append("WDT; ");
        sb.Append("LEN; ");
        sb.Append("WGT; ");
        sb.Append("HEAT; ");
        sb.Append("WH; ");
        sb.Append("LOC; ");
        return sb.ToString();
    }

    public string NUM_BON
    {
        get
        {
            if(!string.IsNullOrWhiteSpace(NestID))
            {
                var split = NestID.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if(split.Length == 2)
                {
                    return split[0].TrimStart(new char[]{'0'}).Trim();
                }
            }
            return "";
        }
    }

    public string BAR_ID
    {
        get
        {
            if(!string.IsNullOrWhiteSpace(NestID))
            {
                var split = NestID.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if(split.Length == 2)
                {
                    return split[1].TrimStart(new char[] { '0' }).Trim();
                }
                return split[0].TrimStart(new char[] { '0' }).Trim();
            }
            return null;
        }
    }
    public bool IsRemnant { get { return !string.IsNullOrWhiteSpace(RemnantID); } }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresInventoryTransaction
{

    private string _transactionID;

    private string _transactionDateTime;

    private System.DateTime _dateActionOccured;

    private string _username;

    private fsresInventoryOperation[] _inventoryOperation;

    [XmlElement(DataType = "integer")]
    public string TransactionID
    {
        get
        {
            return this._transactionID;
        }
        set
        {
            this._transactionID = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string TransactionDateTime
    {
        get
        {
            return this._transactionDateTime;
        }
        set
        {
            this._transactionDateTime = value;
        }
    }

    [XmlElement(DataType = "date")]
    public System.DateTime DateActionOccured
    {
        get
        {
            return this._dateActionOccured;
        }
        set
        {
            this._dateActionOccured = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string Username
    {
        get
        {
            return this._username;
        }
        set
        {
            this._username = value;
        }
    }

    [XmlElement("InventoryOperation")]
    public fsresInventoryOperation[] InventoryOperation
    {
        get
        {
            return this._inventoryOperation;
        }
        set
        {
            this._inventoryOperation = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresGetInventorySummary_SummaryField
{

    private fsresGetInventorySummary_SummaryFieldName _name;

    private string _value;

    private string _display;

    public fsresGetInventorySummary_SummaryFieldName Name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
    public string Display
    {
        get
        {
            return this._display;
        }
        set
        {
            this._display = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresGetInventorySummary_Summary
{

    private fsresGetInventorySummary_SummaryField[] _summaryField;

    private string _inStockQuantity;

    private fsDecimalWithUOM _inStockAmount;

    private fsDecimalWithUOM _inStockWeight;

    private string _onOrderQuantity;

    private fsDecimalWithUOM _onOrderAmount;

    private fsDecimalWithUOM _onOrderWeight;

    [XmlElement("SummaryField")]
    public fsresGetInventorySummary_SummaryField[] SummaryField
    {
        get
        {
            return this._summaryField;
        }
        set
        {
            this._summaryField = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string InStockQuantity
    {
        get
        {
            return this._inStockQuantity;
        }
        set
        {
            this._inStockQuantity = value;
        }
    }

    public fsDecimalWithUOM InStockAmount
    {
        get
        {
            return this._inStockAmount;
        }
        set
        {
            this._inStockAmount = value;
        }
    }

    public fsDecimalWithUOM InStockWeight
    {
        get
        {
            return this._inStockWeight;
        }
        set
        {
            this._inStockWeight = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string OnOrderQuantity
    {
        get
        {
            return this._onOrderQuantity;
        }
        set
        {
            this._onOrderQuantity = value;
        }
    }

    public fsDecimalWithUOM OnOrderAmount
    {
        get
        {
            return this._onOrderAmount;
        }
        set
        {
            this._onOrderAmount = value;
        }
    }

    public fsDecimalWithUOM OnOrderWeight
    {
        get
        {
            return this._onOrderWeight;
        }
        set
        {
            this._onOrderWeight = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresInventoryLocationSweep
{

    private string _inventoryLocationSweepID;

    private System.DateTime _dateTimeCreated;

    private string _location;

    private string _secondaryLocation;

    private string _quantity;

    private string _quantityRemaining;

    private string _quantityFound;

    private string _quantityMovedIn;

    private string _quantityMovedOut;

    private string _quantityMovedOutComplete;

    private bool _complete;

    [XmlElement(DataType = "integer")]
    public string InventoryLocationSweepID
    {
        get
        {
            return this._inventoryLocationSweepID;
        }
        set
        {
            this._inventoryLocationSweepID = value;
        }
    }

    public System.DateTime DateTimeCreated
    {
        get
        {
            return this._dateTimeCreated;
        }
        set
        {
            this._dateTimeCreated = value;
        }
    }

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "token")]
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

    [XmlElement(DataType = "integer")]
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

    [XmlElement(DataType = "integer")]
    public string QuantityRemaining
    {
        get
        {
            return this._quantityRemaining;
        }
        set
        {
            this._quantityRemaining = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string QuantityFound
    {
        get
        {
            return this._quantityFound;
        }
        set
        {
            this._quantityFound = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string QuantityMovedIn
    {
        get
        {
            return this._quantityMovedIn;
        }
        set
        {
            this._quantityMovedIn = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string QuantityMovedOut
    {
        get
        {
            return this._quantityMovedOut;
        }
        set
        {
            this._quantityMovedOut = value;
        }
    }

    [XmlElement(DataType = "integer")]
    public string QuantityMovedOutComplete
    {
        get
        {
            return this._quantityMovedOutComplete;
        }
        set
        {
            this._quantityMovedOutComplete = value;
        }
    }

    public bool Complete
    {
        get
        {
            return this._complete;
        }
        set
        {
            this._complete = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresInspectionTestType
{

    private fsresInspectionTestTypeTestPurpose _testPurpose;

    private string _testType;

    private string[] _category;

    public fsresInspectionTestTypeTestPurpose TestPurpose
    {
        get
        {
            return this._testPurpose;
        }
        set
        {
            this._testPurpose = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string TestType
    {
        get
        {
            return this._testType;
        }
        set
        {
            this._testType = value;
        }
    }

    [XmlElement("Category", DataType = "token")]
    public string[] Category
    {
        get
        {
            return this._category;
        }
        set
        {
            this._category = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
public class fsresGetInspectionTestSubjects_Employee
{

    private string _userID;

    private string _username;

    private string _fullName;

    [XmlElement(DataType = "integer")]
    public string UserID
    {
        get
        {
            return this._userID;
        }
        set
        {
            this._userID = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string Username
    {
        get
        {
            return this._username;
        }
        set
        {
            this._username = value;
        }
    }

    [XmlElement(DataType = "token")]
    public string FullName
    {
        get
        {
            return this._fullName;
        }
        set
        {
            this._fullName = value;
        }
    }
}

}
