using System.ComponentModel;
using Newtonsoft.Json;
using Jalvavel.Fnc.BarBlock;
namespace Jalvavel.Hmi.Models
{
    /// <summary>
    /// Job description exchanged as JSON: a property whose value equals its default is left out on
    /// write, and an absent property keeps its field initializer on read, so "unset" means -1 for
    /// ints, NaN for doubles, null for strings, false for bools and the zero member for enums.
    /// </summary>
    public class ProgramAttributes
    {

        # region Fields
        /// <summary>
        /// Enum fields start at their zero member, which is also what Ignore treats as the default,
        /// so an enum left at zero is never written.
        /// </summary>
        private CarriageType carriageType = default;
        private ProcessingModality processingModality = default;
        /// <summary>
        /// A bool set to false is never written because false is its default; only true reaches the
        /// JSON.
        /// </summary>
        private bool simulatedCuts = default;
        private PuType puFlangesPosition = default;
        private bool transverseSectionsProfile = default;
        private bool doublePassSlantedCutsFlanges = default;
        private bool doublePassTubeProfile = default;
        /// <summary>
        /// No explicit initializer, yet it still starts at the enum's zero member and is dropped
        /// from the JSON while it stays there.
        /// </summary>
        private DrillingToolSelection drillingToolSelection;
        private bool finalCutModality = default;
        private ScribingMarkingType scribingMarkingType = default;
        private PlasmaMarkingType plasmaMarkingType = default;
        private PreHolesOrderModality preHolesOrderModality = default;
        private ChipRemovalModality chipRemovalModality = default;
        private bool multipleTool = default;
        private SurplusType surplusType = default;
        private bool surplusEnableStock = default;
        /// <summary>
        /// Null strings are dropped by NullValueHandling; an empty string is not null and not the
        /// default, so it is written as "".
        /// </summary>
        private string surplusMarkingText1 = default;
        private string surplusMarkingText2 = default;
        private string surplusMarkingText3 = default;
        private string surplusMarkingText4 = default;
        private NozzleShape nozzleShape = default;
        private GasTypeCut plasmaGasCut = default;
        private GasTypeCut shieldGasCut = default;
        private GasTypeMarking gasMarking = default;
        private LaserGasType laserGas = default;
        private string workingArea = default;
        private bool runOffSkip = default;
        private bool pointProbeEnable = default;
        /// <summary>
        /// Held as an opaque string; nothing here parses or compares it.
        /// </summary>
        private string plmVersion = default;
        private string customerName = default;
        private ProfileType profileType = default;
        private string supplier = default;
        private string requestedSupplier = default;
        private string heatNumber = default;
        private string requestedHeatNumber = default;
        private bool hasBevelCuts = default;
        private string progarlaVel = default;
        private string materialCode = default;



        #endregion

        # region Properties

        /// <summary>
        /// -1 marks an unset count; 0 is a real quantity and is written out, while a job that
        /// really had -1 could not be told apart from "unset".
        /// </summary>
        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int TotalQuantity { get { return totalQuantity; } set { totalQuantity = value; } }

        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int ExecutedQuantity { get { return executedQuantity; } set { executedQuantity = value; } }

        /// <summary>
        /// A NaN length is omitted on write, so a reader that sees no Length must treat it as
        /// unknown rather than zero.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Length { get { return length; } set { length = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Width { get { return width; } set { width = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Thickness { get { return thickness; } set { thickness = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public CarriageType CarriageType { get { return carriageType; } set { carriageType = value; } }

        /// <summary>
        /// Each clamp position is unset independently; any one of them may be NaN while the others
        /// hold values.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double PincherAPosition { get { return pincherAPosition; } set { pincherAPosition = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double PincherBPosition { get { return pincherBPosition; } set { pincherBPosition = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double PincherCPosition { get { return pincherCPosition; } set { pincherCPosition = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ProcessingModality ProcessingModality { get { return processingModality; } set { processingModality = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool SimulatedCuts { get { return simulatedCuts; } set { simulatedCuts = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public PuType PuFlangesPosition { get { return puFlangesPosition; } set { puFlangesPosition = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool TransverseSectionsProfile { get { return transverseSectionsProfile; } set { transverseSectionsProfile = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool DoublePassSlantedCutsFlanges { get { return doublePassSlantedCutsFlanges; } set { doublePassSlantedCutsFlanges = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool DoublePassTubeProfile { get { return doublePassTubeProfile; } set { doublePassTubeProfile = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DrillingToolSelection DrillingToolSelection { get { return drillingToolSelection; } set { drillingToolSelection = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool FinalCutModality { get { return finalCutModality; } set { finalCutModality = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ScribingMarkingType ScribingMarkingType { get { return scribingMarkingType; } set { scribingMarkingType = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public PlasmaMarkingType PlasmaMarkingType { get { return plasmaMarkingType; } set { plasmaMarkingType = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public PreHolesOrderModality PreHolesOrderModality { get { return preHolesOrderModality; } set { preHolesOrderModality = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ChipRemovalModality ChipRemovalModality { get { return chipRemovalModality; } set { chipRemovalModality = value; } }

        /// <summary>
        /// Same -1 rule as the quantities: a count of 0 is written, only -1 is omitted.
        /// </summary>
        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int HolesNumberBrushing { get { return holesNumberBrushing; } set { holesNumberBrushing = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double ProbingDistance { get { return probingDistance; } set { probingDistance = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool MultipleTool { get { return multipleTool; } set { multipleTool = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SurplusType SurplusType { get { return surplusType; } set { surplusType = value; } }

        /// <summary>
        /// Scrap allowances use NaN for unset, so an explicit 0 allowance survives the round trip
        /// as 0.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double LeadingEdgeScrap { get { return leadingEdgeScrap; } set { leadingEdgeScrap = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double FinalEdgeScrap { get { return finalEdgeScrap; } set { finalEdgeScrap = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double CutScrap { get { return cutScrap; } set { cutScrap = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double SawingRotationScrap { get { return sawingRotationScrap; } set { sawingRotationScrap = value; } }

        /// <summary>
        /// Also NaN when unset; the code sets no range, so a value outside 0..100 is stored as
        /// given.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double MaxPercentageScrap { get { return maxPercentageScrap; } set { maxPercentageScrap = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double UnloadingWidth { get { return unloadingWidth; } set { unloadingWidth = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool SurplusEnableStock { get { return surplusEnableStock; } set { surplusEnableStock = value; } }

        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double SurplusMinLengthStock { get { return surplusMinLengthStock; } set { surplusMinLengthStock = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SurplusMarkingText1 { get { return surplusMarkingText1; } set { surplusMarkingText1 = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SurplusMarkingText2 { get { return surplusMarkingText2; } set { surplusMarkingText2 = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SurplusMarkingText3 { get { return surplusMarkingText3; } set { surplusMarkingText3 = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SurplusMarkingText4 { get { return surplusMarkingText4; } set { surplusMarkingText4 = value; } }

        /// <summary>
        /// Stored apart from ProgramPlasmaCurrent; each is NaN when unset and omitted on its own.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double PlasmaCurrent { get { return plasmaCurrent; } set { plasmaCurrent = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public NozzleShape NozzleShape { get { return nozzleShape; } set { nozzleShape = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public GasTypeCut PlasmaGasCut { get { return plasmaGasCut; } set { plasmaGasCut = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public GasTypeCut ShieldGasCut { get { return shieldGasCut; } set { shieldGasCut = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public GasTypeMarking GasMarking { get { return gasMarking; } set { gasMarking = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public LaserGasType LaserGas { get { return laserGas; } set { laserGas = value; } }

        /// <summary>
        /// -1 when unset; 0 is written as a real station number.
        /// </summary>
        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int RequestedStationNumber { get { return requestedStationNumber; } set { requestedStationNumber = value; } }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string WorkingArea { get { return workingArea; } set { workingArea = value; } }

        /// <summary>
        /// DefaultValue(false) restates the bool default; it changes nothing about what gets
        /// written.
        /// </summary>
        [DefaultValue(false)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool RunOffSkip { get { return runOffSkip; } set { runOffSkip = value; } }

        [DefaultValue(false)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool PointProbeEnable { get { return pointProbeEnable; } set { pointProbeEnable = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string PLMVersion { get { return plmVersion; } set { plmVersion = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string CustomerName { get { return customerName; } set { customerName = value; } }

        /// <summary>
        /// Independent of PlasmaCurrent; setting one does not touch the other.
        /// </summary>
        [DefaultValue(double.NaN)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double ProgramPlasmaCurrent { get { return programPlasmaCurrent; } set { programPlasmaCurrent = value; } }

        /// <summary>
        /// Unlike every other property, the profile type is written even when it holds its default,
        /// so readers always find it in the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
        public ProfileType ProfileType { get { return profileType; } set { profileType = value; } }

        /// <summary>
        /// The supplier and heat number are stored next to their requested counterparts with no
        /// check that they match.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Supplier { get { return supplier; } set { supplier = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string RequestedSupplier { get { return requestedSupplier; } set { requestedSupplier = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string HeatNumber { get { return heatNumber; } set { heatNumber = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string RequestedHeatNumber { get { return requestedHeatNumber; } set { requestedHeatNumber = value; } }

        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool HasBevelCuts { get { return hasBevelCuts; } set { hasBevelCuts = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProgarlaVel { get { return progarlaVel; } set { progarlaVel = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string MaterialCode { get { return materialCode; } set { materialCode = value; } }

        /// <summary>
        /// Batch and package numbers share the -1 sentinel; BatchNumber is not checked against
        /// BatchTotalNumber here.
        /// </summary>
        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int BatchNumber { get { return batchNumber; } set { batchNumber = value; } }

        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int BatchTotalNumber { get { return batchTotalNumber; } set { batchTotalNumber = value; } }

        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int PackageNumber { get { return packageNumber; } set { packageNumber = value; } }

        /// <summary>
        /// -1 when unset; a real code of -1 would be omitted and read back as unset.
        /// </summary>
        [DefaultValue(-1)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int DestinationCode { get { return destinationCode; } set { destinationCode = value; } }

        #endregion

        #region Private Fields

        /// <summary>
        /// Sentinel initializers must match the DefaultValue attributes on the properties; if they
        /// drift apart, a missing JSON property would come back as a value that is then written out
        /// again instead of being omitted.
        /// </summary>
        private int totalQuantity = -1;
        private int executedQuantity = -1;
        /// <summary>
        /// NaN marks an unset dimension, so 0 stays a real value that is serialized; compare with
        /// double.IsNaN, because NaN == NaN is false.
        /// </summary>
        private double length = double.NaN;
        private double width = double.NaN;
        private double thickness = double.NaN;
        private double pincherAPosition = double.NaN;
        private double pincherBPosition = double.NaN;
        private double pincherCPosition = double.NaN;
        private int holesNumberBrushing = -1;
        private double probingDistance = double.NaN;
        private double leadingEdgeScrap = double.NaN;
        private double finalEdgeScrap = double.NaN;
        private double cutScrap = double.NaN;
        private double sawingRotationScrap = double.NaN;
        private double maxPercentageScrap = double.NaN;
        private double unloadingWidth = double.NaN;
        private double surplusMinLengthStock = double.NaN;
        private double plasmaCurrent = double.NaN;
        private int requestedStationNumber = -1;
        private double programPlasmaCurrent = double.NaN;
        private int batchNumber = -1;
        private int batchTotalNumber = -1;
        private int packageNumber = -1;
        private int destinationCode = -1;

        #endregion

    }
}
