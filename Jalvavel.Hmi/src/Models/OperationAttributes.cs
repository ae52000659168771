/*
 * Holds a flat set of optional settings as plain properties, with no methods and no state beyond
 * the properties themselves, and is written to and read from JSON through Json.NET attributes.
 * Every property tells the serializer to skip it when it is null or equal to its default, so the
 * JSON for an instance lists only the fields that were actually set. Each double starts as NaN,
 * several ints start at -1 or -2, and the enums, bools and strings start at their language
 * defaults, so each of these values means "not set". When a field is missing from the JSON,
 * deserializing leaves the property at its initializer value. Code that reads an instance has to
 * test each field against its own sentinel before using it.
 */
using Newtonsoft.Json;
using Jalvavel.Fnc.PartBlock;
using System.ComponentModel;


namespace Jalvavel.Hmi.Models
{
/// <summary>
/// There is no constructor and no validation; every default comes from a property initializer, and
/// any combination of fields may be present. For doubles, check the sentinel with double.IsNaN,
/// because Diameter == double.NaN is false even when Diameter was never set.
/// </summary>
public class OperationAttributes
{
    /// <summary>
    /// There is no DefaultValue attribute, so the serializer treats the enum's zero member as the
    /// default. Side is left out of the JSON while it holds that member, and it stays at zero when
    /// the JSON has no Side field.
    /// </summary>
    [JsonProperty(NullValueHandling =NullValueHandling.Ignore, DefaultValueHandling =DefaultValueHandling.Ignore)]
    public OperationSide Side { get; set; }

    /// <summary>
    /// The initializer and the attribute have to agree. The initializer gives new and
    /// deserialized-without-field objects NaN, and the attribute tells the serializer that NaN
    /// counts as default. If only the initializer were changed to 0, an untouched object would
    /// write "Diameter":0 instead of leaving the field out.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Diameter { get; set; } = double.NaN;

    /// <summary>
    /// X and Y are independent. An instance with only X assigned serializes only X, and reading it
    /// back leaves Y at NaN.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double X { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Y { get; set; } = double.NaN;

    /// <summary>
    /// This pairs loosely with PreHoleTS, PreHoleDN and PreHoleCOD further down, but each of them
    /// is omitted or kept on its own, with nothing linking them.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PreHoleDiameter { get; set; } = double.NaN;

    /// <summary>
    /// This is an enum with no DefaultValue attribute, so its zero member is the one that gets
    /// omitted. ProbeTS further down has a similar name but is a string, so the same concept
    /// appears in two different JSON shapes.
    /// </summary>
    [JsonProperty(NullValueHandling =NullValueHandling.Ignore, DefaultValueHandling =DefaultValueHandling.Ignore)]
    public ToolType TS { get; set; }

    /// <summary>
    /// This uses the same NaN sentinel as every other double here, so it is omitted until something
    /// assigns it.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double DN { get; set; } = double.NaN;

    /// <summary>
    /// Both handlers omit a null string, but an empty string is not equal to the null default, so
    /// COD = "" is written as an empty value.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string COD { get; set; }
    
    /// <summary>
    /// PatternPPH and PatternPPK are doubles and can be unset through NaN. The two pattern counts
    /// below are ints, so they use -1 as their sentinel instead.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PatternPPH { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PatternPPK { get; set; } = double.NaN;

    /// <summary>
    /// -1 marks this int as unset. Zero is an ordinary value: PatternRPH = 0 serializes as 0, and
    /// only -1 is left out.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int PatternRPH { get; set; } = -1;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int PatternRPK { get; set; } = -1;

    /// <summary>
    /// This stays NaN unless assigned, just like the pattern spacings above.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PatternAngle { get; set; } = double.NaN;

    /// <summary>
    /// ProbeCode and ProbeReference are enums without DefaultValue attributes, so whichever member
    /// has value zero is the one left out of the JSON.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public ProbeCode ProbeCode { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public ProbeReference ProbeReference { get; set; }

    /// <summary>
    /// The initializer sets SingleHead, but there is no DefaultValue attribute, so the omission
    /// test compares against the enum's zero member, not against SingleHead. An untouched instance
    /// is therefore written with HeadCycle unless SingleHead is that zero member. When the JSON
    /// lacks the field, reading it yields SingleHead.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public HeadCycle HeadCycle { get; set; } = HeadCycle.SingleHead;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double TappingPitch { get; set; } = double.NaN;

    /// <summary>
    /// Depth and TappingPitch both start as NaN and are omitted independently of each other.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Depth { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double CountersinkAngle { get; set; } = double.NaN;

    /// <summary>
    /// DefaultValue(false) matches the bool's language default, so this behaves the same as the
    /// bools without the attribute: only true reaches the JSON.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool ExternalDeburr { get; set; } = false;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool InternalDeburr { get; set; } = false;

    /// <summary>
    /// Radius follows the NaN rule. Zero is a real value and is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Radius { get; set; } = double.NaN;

    /// <summary>
    /// VX, VY and VZ are three separate doubles. Any subset of them can be present, so a reader
    /// cannot assume all three arrive together.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double VX { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double VY { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double VZ { get; set; } = double.NaN;

    /// <summary>
    /// Length and Angle are both NaN until assigned.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Length { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Angle { get; set; } = double.NaN;



    /// <summary>
    /// FunctionCode, CompensationType and InterpolationType are enums with no attribute, so each
    /// one's zero member is omitted and is also what a missing field leaves behind.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public FunctionCode FunctionCode { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public CompensationType CompensationType { get; set; }

    /// <summary>
    /// This has no initializer or attribute but still defaults to false, so it is written only when
    /// true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsExternalCut { get; set; }

    /// <summary>
    /// The explicit false initializer and attribute are equivalent to the bool's default, so only
    /// true is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool LeadOutActivation { get; set; } = false;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public InterpolationType InterpolationType { get; set; }

    /// <summary>
    /// This override is NaN when absent, not 0, so a reader can tell an explicit 0 apart from "not
    /// given".
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double TangentialSpeedOverride { get; set; } = double.NaN;

    /// <summary>
    /// The five bevel numbers are separate NaN fields. A partially filled bevel serializes only the
    /// parts that were assigned.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double BevelTopHeight { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double BevelTopAngle { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double BevelBottomHeight { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double BevelBottomAngle { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double BevelLand { get; set; } = double.NaN;

    /// <summary>
    /// BevelType and BevelPathType omit their zero members.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public BevelType BevelType { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public BevelPathType BevelPathType { get; set; }

    /// <summary>
    /// The sentinel here is -2, not the -1 used by the other ints. That means BevelPathEnumeration
    /// = -1 is treated as a real value and written, and only -2 is left out.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-2)]
    public int BevelPathEnumeration { get; set; } = -2;

    /// <summary>
    /// This is written only when true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool ReorientationPoint { get; set; } = false;

    /// <summary>
    /// This enum omits its zero member. The unloading coordinates and code below each follow their
    /// own sentinel independently.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public UnloadingType UnloadingType { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double UnloadingX { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double UnloadingY { get; set; } = double.NaN;

    /// <summary>
    /// A null UnloadingCode is omitted, while an empty one is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string UnloadingCode { get; set; }
    
    /// <summary>
    /// DisableTorchControlHeight and EnableRateSpeed have no initializer, so they start false and
    /// are written only when true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool DisableTorchControlHeight { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool EnableRateSpeed { get; set; }

    /// <summary>
    /// DeltaY through Delta4Y are four independent NaN-defaulted doubles. Setting Delta3Y alone
    /// writes just that one.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double DeltaY { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Delta2Y { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Delta3Y { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Delta4Y { get; set; } = double.NaN;

    /// <summary>
    /// This is the same ToolType enum as TS and gets the same zero-member omission.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public ToolType PreHoleTS { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PreHoleDN { get; set; } = double.NaN;

    /// <summary>
    /// PreHoleCOD is a string, so null is omitted and an empty string is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string PreHoleCOD { get; set; }
    
    /// <summary>
    /// This is written only when true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool DisablePiercing { get; set; } = false;

    /// <summary>
    /// This is a string, unlike the ToolType enums TS and PreHoleTS, so a null value is omitted
    /// here rather than a zero member.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string ProbeTS { get; set; }

    /// <summary>
    /// ProbeDN stays NaN unless assigned.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double ProbeDN { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string ProbeCOD { get; set; }

    /// <summary>
    /// This is NaN when unset, so a remaining length of 0 can still be expressed and is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double RemainingPieceLength { get; set; } = double.NaN;

    /// <summary>
    /// CurrentReduction, CutOffEnable and SpeedReduction have no initializer, so each starts false
    /// and appears only when true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool CurrentReduction { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool CutOffEnable { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool SpeedReduction { get; set; }

    /// <summary>
    /// PitchStart and PitchDepth each follow the NaN rule independently.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PitchStart { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PitchDepth { get; set; } = double.NaN;

    /// <summary>
    /// XOut and YOut are NaN until set and are omitted independently.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double XOut { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double YOut { get; set; } = double.NaN;

    /// <summary>
    /// A null Name is omitted, while an empty Name is written.
    /// </summary>
    [JsonProperty(NullValueHandling =NullValueHandling.Ignore, DefaultValueHandling =DefaultValueHandling.Ignore)]
    public string Name { get; set; }

    /// <summary>
    /// -1 marks no index, and 0 is a valid index that is written. For example, SequenceIndex = 0
    /// appears in the JSON, and -1 does not.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int SequenceIndex { get; set; } = -1;

    /// <summary>
    /// OrderType omits its zero member.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public GroupOrderType OrderType { get; set; }

    /// <summary>
    /// MarkingCodeString is a null-defaulted string. FontType and Technology below are enums that
    /// omit their zero members.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string MarkingCodeString { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public FontType FontType { get; set; }

    /// <summary>
    /// There is no initializer, so this starts at the enum's zero value. The attribute gives the
    /// integer 0 as the default that the serializer compares against when deciding whether to skip
    /// the field.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(0)]
    public NodeType NodeCustomType { get; set; }


    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public MarkingTechnology Technology { get; set; }

    /// <summary>
    /// IsMatrixMarking, IsSupplierMarking and IsHeatNumberMarking are initialized to the bool's
    /// default, so each appears only when true.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsMatrixMarking { get; set; } = false;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsSupplierMarking { get; set; } = false;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsHeatNumberMarking { get; set; } = false;

    /// <summary>
    /// CX, CY and CR are separate NaN-defaulted doubles, and any subset can be present.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double CX { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double CY { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double CR { get; set; } = double.NaN;



    /// <summary>
    /// This is NaN when unset.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double PincherCPosition { get; set; } = double.NaN;

    /// <summary>
    /// -1 marks no magnet number, and 0 is written as a real number. MagnetEnabled and
    /// MagnetPosition below are set and omitted independently of it.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int MagnetNumber { get; set; } = -1;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(false)]
    public bool MagnetEnabled { get; set; } = false;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double MagnetPosition { get; set; } = double.NaN;

    /// <summary>
    /// A through K, L through W, Alfa and Beta all follow the NaN rule. Only the ones that are
    /// assigned appear in the JSON, so each has to be checked with double.IsNaN before use.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double A { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double B { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double C { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double D { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double E { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double F { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double G { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double H { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double I { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double J { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double K { get; set; } = double.NaN;
    
    /// <summary>
    /// MacroPosition is an enum placed between K and L. It uses the zero-member default rather than
    /// NaN.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public MacroPosition MacroPosition { get; set; }
    
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double L { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double M { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double N { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double O { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double P { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Q { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double R { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double S { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double T { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double U { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double V { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double W { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Alfa { get; set; } = double.NaN;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(double.NaN)]
    public double Beta { get; set; } = double.NaN;

    /// <summary>
    /// A null MacroName is omitted, while an empty one is written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string MacroName { get; set; }


    /// <summary>
    /// The two defaults come from separate places. The initializer sets NotDefined on new objects
    /// and on objects read without this field, while the attribute holds the integer -1 that the
    /// serializer compares against. Changing one does not change the other.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public ProcessingTypeEnum ProcessingType { get; set; } = ProcessingTypeEnum.NotDefined;

    /// <summary>
    /// This is handled the same way as ProcessingType: the NotDefined initializer and the -1
    /// attribute are maintained separately.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public MarkProcessingTypeEnum MarkProcessingType { get; set; } = MarkProcessingTypeEnum.NotDefined;
        
    /// <summary>
    /// Contract, Project, Drawing, Assembly and Part are plain strings. Each one is omitted while
    /// null and written, even when empty, once set.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Contract { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Project { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Drawing { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Assembly { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string Part { get; set; }

    /// <summary>
    /// -1 means no identifier, and 0 is treated as a real identifier that gets written.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int PLMPieceIdentifier { get; set; } = -1;

    /// <summary>
    /// This is kept separately from PLMPieceIdentifier. Either one can be -1 and omitted while the
    /// other is present.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DefaultValue(-1)]
    public int UnloadingPLMPieceIdentifier { get; set; } = -1;
}
}
