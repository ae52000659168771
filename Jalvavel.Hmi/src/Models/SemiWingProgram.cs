/*
 * Plain data classes describe a machine program's pieces and its stock (program stock and stock
 * objects), and are serialized with Newtonsoft.Json. The JsonProperty and DefaultValue attributes
 * decide what reaches the JSON: a property set to Ignore is left out when its value equals the
 * declared DefaultValue, or the type's default if none is declared, and null values are left out
 * too. A ProgramPiece always owns a ProgramPieceAttributes instance, while ProgramStock and
 * StockObject start with null attributes that must be assigned. The classes hold no logic and
 * share no state.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Models
{
    #region ProgramPiece

    /// <summary>
    /// None of this class's properties carry JsonProperty attributes, so each one is written
    /// according to the serializer's own settings, nulls included.
    /// </summary>
    public class ProgramPiece
    {
        private string contract = null;
        private string project = null;
        private string drawing = null;
        private string assembly = null;
        private string part = null;
        /// <summary>
        /// Created eagerly so Attributes is non-null on a fresh piece. The public setter can still
        /// replace it with null, so readers should not assume it is always set.
        /// </summary>
        private ProgramPieceAttributes attributes = new ProgramPieceAttributes();
        /// <summary>
        /// Starts at 0. Nothing here gives 0 any special meaning.
        /// </summary>
        private int groupId = 0;


        public string Contract
        {
            get { return contract; }
            set { contract = value; }
        }

        public string Project
        {
            get { return project; }
            set { project = value; }
        }

        public string Drawing
        {
            get { return drawing; }
            set { drawing = value; }
        }

        public string Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }

        public string Part
        {
            get { return part; }
            set { part = value; }
        }

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public ProgramPieceAttributes Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
    #endregion

    #region ProgramPieceAttributes
    /// <summary>
    /// Values of -1 and NaN mark "not set", and the attributes keep them out of the JSON. When a
    /// property is absent on reading, the field keeps its initializer value.
    /// </summary>
    public class ProgramPieceAttributes
    {
        #region Fields

        /// <summary>
        /// These three fields start at 0, not NaN. A fresh instance therefore writes 0 for each
        /// offset, because only NaN matches their declared DefaultValue.
        /// </summary>
        private double offsetX;
        private double offsetY;
        private double offsetAngle;
        /// <summary>
        /// Has no DefaultValue attribute, so 0 (the int default) is what gets omitted. For example,
        /// a count of 3 is written and 0 is dropped.
        /// </summary>
        private int repetitionsNumber = 0;
        /// <summary>
        /// Both flags are written only when true, since false is the bool default under
        /// DefaultValueHandling.Ignore.
        /// </summary>
        private bool longitudinalRotation = false;
        private bool transverseRotation = false;
        /// <summary>
        /// NaN stands for "no delta". Newtonsoft compares a double to its default with Equals,
        /// which treats NaN as equal to NaN, so the property is skipped.
        /// </summary>
        private double initialDelta = Double.NaN;
        private double finalDelta = Double.NaN;
        /// <summary>
        /// The -1 initializers match the DefaultValue(-1) attributes below. An unset code is
        /// omitted on writing and stays -1 when the property is missing on reading.
        /// </summary>
        private int unloadingCodeArea = -1;
        private string lot = null;
        private int lotNumber = -1;
        private int lotTotalNumber = -1;
        private int destinationCode = -1;
        private int extraProcessingCode = -1;
        /// <summary>
        /// Not initialized and not attributed, so its serialization follows the serializer's
        /// settings and the type's own default.
        /// </summary>
        private ProgramPieceType programPieceType;
        #endregion

        #region Properties
        /// <summary>
        /// With DefaultValue(NaN), a value of NaN is omitted and any other value, 0 included, is
        /// written.
        /// </summary>
        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double OffsetAngle
        {
            get { return offsetAngle; }
            set { offsetAngle = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int RepetitionsNumber
        {
            get { return repetitionsNumber; }
            set { repetitionsNumber = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public bool LongitudinalRotation
        {
            get { return longitudinalRotation; }
            set { longitudinalRotation = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public bool TransverseRotation
        {
            get { return transverseRotation; }
            set { transverseRotation = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double InitialDelta
        {
            get { return initialDelta; }
            set { initialDelta = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double FinalDelta
        {
            get { return finalDelta; }
            set { finalDelta = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int UnloadingCodeArea
        {
            get { return unloadingCodeArea; }
            set { unloadingCodeArea = value; }
        }

        /// <summary>
        /// Omitted when null. An empty string is not null, so it is written.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Lot
        {
            get { return lot; }
            set { lot = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int LotNumber
        {
            get { return lotNumber; }
            set { lotNumber = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int LotTotalNumber
        {
            get { return lotTotalNumber; }
            set { lotTotalNumber = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int DestinationCode
        {
            get { return destinationCode; }
            set { destinationCode = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ExtraProcessingCode
        {
            get { return extraProcessingCode; }
            set { extraProcessingCode = value; }
        }

        public ProgramPieceType ProgramPieceType
        {
            get { return programPieceType; }
            set { programPieceType = value; }
        }
        #endregion
    }

    #endregion ProgramPieceAttributes

    #region ProgramStock

    /// <summary>
    /// Attributes start null, so a new ProgramStock serializes with no attributes until they are
    /// assigned.
    /// </summary>
    public class ProgramStock
    {
        private ProgramStockAttributes attributes;

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public ProgramStockAttributes Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
    #endregion


    /// <summary>
    /// Holds the same dimension, material, supplier and heat fields as StockAttributes, plus a
    /// ProfileType that StockAttributes does not have.
    /// </summary>
    public class ProgramStockAttributes
    {
	/// <summary>
	/// NaN initializers match DefaultValue(NaN), so unset dimensions are left out of the JSON and
	/// stay NaN when the properties are missing on reading.
	/// </summary>
	private double thickness = Double.NaN;
	private double width = Double.NaN;
	private double length = Double.NaN;
	private string materialCode = null;
	private string progarlaVel = null;
    /// <summary>
    /// Not initialized, so it holds its type's default until it is set.
    /// </summary>
    private ProfileType profileType;
    private string supplier = null;
    private string heatNumber = null;

      [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
	public double Thickness
	{
	    get { return thickness; }
	    set { thickness = value; }
	}

      [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
	public double Width
	{
	    get { return width; }
	    set { width = value; }
	}

      [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
	public double Length
	{
	    get { return length; }
	    set { length = value; }
	}

      [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
	public string MaterialCode
	{
	    get { return materialCode; }
	    set { materialCode = value; }
	}

      [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
	public string ProgarlaVel
	{
	    get { return progarlaVel; }
	    set { progarlaVel = value; }
	}

    /// <summary>
    /// Include writes the property even when it equals its type's default. It is left out only when
    /// the value is null.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
    public ProfileType ProfileType
    {
        get { return profileType; }
        set { profileType = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string Supplier
    {
        get { return supplier; }
        set { supplier = value; }
    }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string HeatNumber
    {
        get { return heatNumber; }
        set { heatNumber = value; }
    }
    }

    #region StockObject
    /// <summary>
    /// A quantity pair with a profile type and optional attributes. The attributes start null and
    /// are omitted while null.
    /// </summary>
    public class StockObject
    {
        /// <summary>
        /// -1 matches DefaultValue(-1), so an unset total is omitted from the JSON.
        /// </summary>
        private int totalQuantity = -1;
        /// <summary>
        /// Starts at 0 while its DefaultValue is -1. A fresh object therefore writes 0, and only an
        /// explicit -1 is omitted.
        /// </summary>
        private int executedQuantity = 0;
        private ProfileType profileType;
        private StockAttributes attributes;

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalQuantity
        {
            get { return totalQuantity; }
            set { totalQuantity = value; }
        }

        [DefaultValue(-1), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public int ExecutedQuantity
        {
            get { return executedQuantity; }
            set { executedQuantity = value; }
        }

        /// <summary>
        /// Like ProgramStockAttributes.ProfileType, this is always written unless it is null.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Ignore)]
        public ProfileType ProfileType
        {
            get { return profileType; }
            set { profileType = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public StockAttributes Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
    #endregion

    #region StockAttributes
    /// <summary>
    /// Mirrors ProgramStockAttributes but carries StockItemType as a string, with no ProfileType.
    /// Every property here is omitted when null or NaN.
    /// </summary>
    public class StockAttributes
    {


        private double thickness = Double.NaN;
        private double width = Double.NaN;
        private double length = Double.NaN;
        private string materialCode = null;
        private string progarlaVel = null;
        private string supplier = null;
        private string heatNumber = null;
        /// <summary>
        /// Omitted when null. Unlike ProfileType, a string carries no type default other than null.
        /// </summary>
        private string stockItemType = null;

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        [DefaultValue(Double.NaN), JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string MaterialCode
        {
            get { return materialCode; }
            set { materialCode = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string ProgarlaVel
        {
            get { return progarlaVel; }
            set { progarlaVel = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string Supplier
        {
            get { return supplier; }
            set { supplier = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string HeatNumber
        {
            get { return heatNumber; }
            set { heatNumber = value; }
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string StockItemType
        {
            get { return stockItemType; }
            set { stockItemType = value; }
        }
    }
    #endregion StockAttributes

}
