using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Fnc.BarBlock
{
    /// <summary>
    /// Null (-1) stands for no carriage and is distinct from VerticalPincher (0).
    /// </summary>
    public enum CarriageType
    {
        Null = -1,
        VerticalPincher = 0,
        HorizontalPincher = 1,
        LengthGauge = 2,
        Bundle = 3,
        Pusher = 4,
        PusherBundle = 5,
        PlateHolder = 6,
        // Other-version members that Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) sets a bar's carriage to; own values (chosen).
        None = 7,
        End = 8,
        After = 9,
        // Other-version members: the single carriage and the left/right carriage that Jalvavel.Processes.Plm's MinosseRobotSimulation (082) sets from the robot's ROBOT_CARICAZERO parameter; own values (chosen).
        Single = 10,
        Left = 11,
        Right = 12,
    }

    /// <summary>
    /// Value 4 is not defined.
    /// </summary>
    public enum CritepValue
    {
        CompromiseOrAuto = 0,
        Quality = 1,
        Speed = 2,
        ManualSelection = 3,
        ConsumableSelection = 5,
        // Other-version member that Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) sets every bar to; own value (chosen).
        Critep20 = 6,
    }

    public enum ProcessType
    {
        Shear = 0,
        Saw = 1,
        Oxycutting = 2,
        Plasma = 3,
        ShearForPlate = 4,
        OxycuttingPlasma = 5,
        // Other-version members: the controllers that Jalvavel.Processes.Plm's MinosseLogError (082) names in its error texts; own values (chosen).
        Fanuc = 6,
        Sinumerik = 7,
        // Other-version members that Jalvavel.Processes.Plm's Minosse and Rensaren checking programs (082) set a bar's process to; own values (chosen).
        BarAndPartRow = 8,
        PartRow = 9,
        Default = 10,
        Undefined = 11,
        DrillBase = 12,
        Process2D = 13,
        Process3DPlasma = 14,
        Process_Dust = 15,
    }

    public enum PlatTypeValue
    {
        StandardConsumables = 0,
        BevelConsumables = 1,
    }

    /// <summary>
    /// Value 1 is skipped, so Oxycutting (2) and Plasma (3) share their numbers with ProcessType.
    /// </summary>
    public enum SepProcessType
    {
        CuttingUnitSelection = 0,
        Oxycutting = 2,
        Plasma = 3,
    }

    public enum UpositionType
    {
        Null = -1,
        WebOnRollsPlane = 0,
        FlangeOnRollsPlane = 1,
        // Other-version members that Jalvavel.Processes.Plm's Minosse checking and time calculation (082) set; own values (chosen).
        Nested = 2,
        Mark = 3,
        Negativo = 4,
        // Other-version members that Jalvavel.Processes.Plm's Minosse and Rensaren checking programs (082) set; own values (chosen).
        Positive = 5,
        NotUsed = 6,
        UDefinedWithLinearProfile = 7,
        Normal = 8,
        // Other-version member that Jalvavel.Processes.Plm's MinosseRobotSimulation (082) sets for a round tube; own value (chosen).
        Left = 9,
        // Other-version members: the U position of a CEN bar that the Telsazo export (116) sets by its U management; own values (chosen).
        Before = 10,
        Beyond = 11,
    }

    public enum TecMode
    {
        Null = -1,
        PincherScrap = 0, //(SCARTO A PINZA)
        LeadingEdgeScrap = 1, //(SCARTO CON ANTICIPO)
        // Other-version members that Jalvavel.Processes.Plm's Minosse checking and time calculation (082) set; own values (chosen).
        Technology110 = 2,
        Unique = 3,
        RotationOnly = 4,
        None = 5,
    }

    public enum R90Type
    {
        Disable = 0, // (DISABILITATA)
        Enable = 1, // (ABILITATA)
        EnableForSawWithTooling = 2, // (ABILITATA PER SEGA CON CARROPONTE)
        // Other-version members that Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) sets by the bar's R90 flag; own values (chosen).
        Standard = 3,
        NonPositioned = 4,
        // Other-version member: the front rotation that the Telsazo export (116) gives a rotated nesting without automatic R90; own value (chosen).
        Front = 5,
    }

    public interface IBarEntityBlock
    {
        /// <summary>
        /// Appends the block's text to the builder instead of returning a string.
        /// </summary>
        void Write(System.Text.StringBuilder sb);
    }
}
