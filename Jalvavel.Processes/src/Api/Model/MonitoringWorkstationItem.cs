/*
 * Holds one monitoring workstation's data for serialization: identity, status, alarm, current job,
 * dimensions and blade readings. Most members are plain stored values. Status, CapacityFormatted
 * and BladeLifeWarning are computed from other members each time they are read. Json.NET honours
 * the DataContract opt-in, so it writes only [DataMember] members, and it also skips WsItemStatus
 * because of JsonIgnore; DataContractSerializer does include WsItemStatus.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Api.Model
{

    /// <summary>
    /// The serialized element name and namespace come from these contract values, not from the
    /// class name, so changing them changes the wire format.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "MonitoringWorkstation")]
    [Description("MonitoringWorkstation")]
    [DebuggerDisplay("WsId={" + nameof(WsId) + "}, Name={" + nameof(Name) + "}, Status={" + nameof(Status) + "}")]
    public class MonitoringWorkstationItem
    {
        /// <summary>
        /// Backing field for Status; it stores whatever was set, and the getter decides whether to
        /// expose it.
        /// </summary>
        private string status;

        /// <summary>
        /// Only code in the same assembly can create instances. Offset and Db start at -1 rather
        /// than the default 0.
        /// </summary>
        internal MonitoringWorkstationItem()
        {
            Offset = -1;
            Db = -1;
        }

        /// <summary>
        /// Offset and Db are internal and have no [DataMember], so neither serializer writes them.
        /// </summary>
        internal int Offset { get; set; }

        internal int Db { get; set; }

        /// <summary>
        /// Multiplying before dividing keeps integer precision: with BladeMaxLife 1000 and
        /// BladeAlarmLimit 80 the threshold is 800, so BladeLife 801 warns and 800 does not.
        /// Division truncates, so max 99 and limit 50 gives 49. With max 0 the threshold is 0, so
        /// any positive life warns.
        /// </summary>
        internal bool HasBladeLifeWarning => (BladeMaxLife * BladeAlarmLimit / 100) < BladeLife;
        // store/get IpAddress

        [DataMember]
        [Description("Workstation IP Address")]
        public string IpAddress { get; set; }

        // store/get Name

        [DataMember]
        [Description("Monitoring Workstation Name")]
        public string Name { get; set; }

        // store/get WsId

        [DataMember]
        [Description("Monitoring Workstation Id")]
        public int WsId { get; set; }

        // store/get WsItemStatus

        [DataMember]
        [Description("Status as Enum")]
        [JsonIgnore]
        public WsItemStatus WsItemStatus
        {
            get;
            set;
        }

        // store/get Status

        [DataMember]
        [Description("Status")]
        public string Status {
            get
            {
                // Null, empty or whitespace text falls back to the enum's name, for example when
                // Status was never set. If the enum value is undefined, ToString gives its number.
                return string.IsNullOrWhiteSpace(status)
                ? WsItemStatus.ToString()
                : status;
            }
            set {
                // Whitespace is stored as given; only the getter replaces it.
                status = value;
            }
        }

        // store/get AlarmNumber

        [DataMember]
        [Description("AlarmNumber")]
        public int AlarmNumber { get; set; }

        // store/get AlarmParameter

        [DataMember]
        [Description("AlarmParameter")]
        public int AlarmParameter { get; set; }

        // store/get Alarm

        [DataMember]
        [Description("Alarm")]
        public string Alarm { get; set; }

        // store/get AlarmTooltip

        [DataMember]
        [Description("Alarm Tooltip")]
        public string AlarmTooltip { get; set; }

        // store/get Program

        [DataMember]
        [Description("Program")]
        public string Program { get; set; }

        // store/get Capacity

        [DataMember]
        [Description("Capacity")]
        public float Capacity { get; set; }

        // get Capacity Formatted

        [DataMember]
        [Description("Capacity Formatted")]
        public string CapacityFormatted {
            get {
                // Every value except float.MinValue itself passes, including the default 0, which
                // gives "0%". NaN compares false, so it falls through to the empty string.
                if (Capacity > float.MinValue)
                {
                    // Capacity is treated as a fraction: 0.75 becomes "75%". Interpolation formats
                    // with the current culture, so the decimal separator can vary, for example
                    // "75,5%".
                    return $@"{100 * Capacity}%";
                }
                // Only float.MinValue or NaN reach here.
                return string.Empty;
            }
        }

        // store/get Project

        [DataMember]
        [Description("Project")]
        public string Project { get; set; }

        // store/get Drawing

        [DataMember]
        [Description("Drawing")]
        public string Drawing { get; set; }

        // store/get Assembly

        [DataMember]
        [Description("Assembly")]
        public string Assembly { get; set; }

        // store/get Part

        [DataMember]
        [Description("Part")]
        public string Part { get; set; }

        // store/get Bundle

        [DataMember]
        [Description("Bundle")]
        public string Bundle { get; set; }

        // store/get Profile

        [DataMember]
        [Description("Profile")]
        public string Profile { get; set; }

        // store/get Material

        [DataMember]
        [Description("Material")]
        public string Material { get; set; }

        // store/get Bar/plate Length

        [DataMember]
        [Description("Bar/plate Length")]
        public double BarLength { get; set; }

        // store/get Plate width

        [DataMember]
        [Description("Plate width")]
        public double PlateWidth { get; set; }

        // store/get Plate thickness

        [DataMember]
        [Description("Plate thickness")]
        public double PlateThickness { get; set; }

        // store/get Feedback End Date

        [DataMember]
        [Description("Feedback End Date")]
        public long FeedbackEndDate { get; set; }

        // store/get Checking Production Tooltip

        [DataMember]
        [Description("Checking Production Tooltip")]
        public string CheckingProductionTooltip { get; set; }

        // store/get Employee

        [DataMember]
        [Description("Employee")]
        public string Employee { get; set; }

        // store/get Workstation Type : Index

        [DataMember]
        [Description("Workstation Type : Index")]
        public int WorkstationTypeIndex { get; set; }

        // store/get Workstation Type : Type

        [DataMember]
        [Description("Workstation Type : Type")]
        public string WorkstationTypeType { get; set; }

        // store/get LastElement

        [DataMember]
        [Description("Last Element")]
        public string LastElement { get; set; }

        // store/get LastElementTooltip

        [DataMember]
        [Description("Last Element Tooltip")]
        public string LastElementTooltip { get; set; }

        // store/get BladeLife

        [DataMember]
        [Description("Blade Life")]
        public int BladeLife { get; set; }

        // store/get BladeAlarmLimit

        [DataMember]
        [Description("Read Blade Alarm Limit")]
        public int BladeAlarmLimit { get; set; }

        // store/get BladeMaxLife

        [DataMember]
        [Description("Read Blade Max Life")]
        public int BladeMaxLife { get; set; }

        // store/get BladeBladeForwardSpeed

        [DataMember]
        [Description("Read Blade Blade Forward Speed")]
        public double BladeBladeForwardSpeed { get; set; }

        // store/get BladeBladeRotationSpeed

        [DataMember]
        [Description("Read Blade Blade Rotation Speed")]
        public double BladeBladeRotationSpeed { get; set; }

        // store/get FeedrateSpeed

        [DataMember]
        [Description("Read Feedrate Speed")]
        public double FeedrateSpeed { get; set; }

        // get BladeLifeWarning

        [DataMember]
        [Description("Blade Life Warning")]
        public string BladeLifeWarning
        {
            get
            {
                // Green is the result whenever HasBladeLifeWarning is false.
                var result = Color.Green;
                if (HasBladeLifeWarning)
                {
                    // With max 1000 and limit 80, life 900 gives Orange and life 1000 gives Red.
                    // Red is only reachable through the warning check. With a limit above 100, for
                    // example 120, the threshold is 1200, so life 1100 stays Green even though it
                    // passes the max.
                    result = (BladeLife >= BladeMaxLife) ? Color.Red : Color.Orange;
                }
                // The known color's name, "Green", "Orange" or "Red", is serialized as text rather
                // than the Color value itself.
                return result.Name;
            }
        }

        // store/get FbkAlert

        [DataMember]
        [Description("Feedback Alert")]
        public bool FbkAlert { get; set; }

        // store/get FbkAlertDelay

        [DataMember]
        [Description("Feedback Alert Delay")]
        public int FbkAlertDelay { get; set; }

        // store/get Brand

        [DataMember]
        [Description("Brand")]
        public int Brand { get; set; } = -1;
    }
}
