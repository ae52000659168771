using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    /// <summary>
    /// Written piece: the options of another version that the workshop assistant (085) reads and its options screens
    /// (FormOptionsManager, FormModuleOptionsManager) set — the length unit its screens show (an int the callers cast to
    /// Unite), the workstation, default module, language, keyboard and rounding, the touch-screen, menu, time-attendance
    /// and quantity switches, the label printers, the feedback screen's storage, location and filter-panel state.
    /// </summary>
    public partial class ProductionFeedbackOptions
    {
        public int Unit { get; set; }

        public int WorkstationId { get; set; }

        public WorkshopAssistantModule DefaultModule { get; set; }

        public bool LogoutAfterFeedback { get; set; }

        public bool TouchScreen { get; set; }

        public int Language { get; set; }

        public TouchKeybordLayout KeybordLayout { get; set; }

        public bool UnitaryQuantity { get; set; }

        public bool ScanIncreaseQty { get; set; }

        public bool Menu { get; set; }

        public bool TimeAttendanceMode { get; set; }

        /// <summary>The imperial rounding (an int the options screen casts to ImperialRound).</summary>
        public int Round { get; set; }

        public string LabelPrinter { get; set; }

        public string PackagingLabelPrinter { get; set; }

        public bool GroupByProject { get; set; }

        public string Storage { get; set; }

        public string Location { get; set; }

        public bool FilterVisible { get; set; }

        /// <summary>How long (ms) the attendance toast shows and the main window stays locked; nothing sets it: 3 s, chosen.</summary>
        public int TimeAttendanceNotificationDelay { get; set; } = 3000;

        /// <summary>Whether the CNC feedback mode is on: the mode the options screen's CNC box sets.</summary>
        public bool CncModeEnable()
        {
            return CncMode;
        }
    }
}
