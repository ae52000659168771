namespace Jalvavel.Fnc
{
    public enum CamConvertPartPropertyName
    {
        /// <summary>
        /// These members take implicit values from 0 upward, so reordering them changes their
        /// numbers.
        /// </summary>
        Contract,
        Drawing,
        Mark,
        Pos,
    }

    [System.Flags]
    public enum ConvertFncBlocks
    {
        /// <summary>
        /// All is 2559 = 1023 - 512 + 2048. It covers every flag except Scribing (512) and Outline
        /// (1024). Adding a flag does not add it to All.
        /// </summary>
        All = 2559,
        Head = 1,
        LeadCut = 2,
        Macro = 4,
        Notch = 8,
        Milling = 16,
        SpMacro = 32,
        MacroFold = 64,
        Hole = 128,
        Mark = 256,
        Scribing = 512,
        Outline = 1024,
        Handling = 2048,
        // Other-version member: the conversion of a part without its geometry (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082); own value (chosen).
        NoGeometry = 4096,
        // Other-version members that Jalvavel.Processes.Plm's Minosse and Rensaren checking programs (082) convert parts with; own values (chosen).
        ArcData = 8192,
        TriData = 16384,
        ExtraDat = 32768,
        Raccord = 65536,
        Beam = 131072,
        NthPosition = 262144,
        ProfilSA = 524288,
        ProfilTA = 1048576,
        Thickness = 2097152,
        Sa = 4194304,
        // Other-version members: the hole step and absolute distance blocks that the Telsazo export (116) asks of a part's conversion; own values (chosen).
        EnableHoleStepDistances = 8388608,
        EnableAbsoluteDistances = 16777216,
        EnableFreeAbsoluteDistances = 33554432,
    }

    public enum FncEntitee
    {
        /// <summary>
        /// The values are powers of two, but the enum is not marked Flags.
        /// </summary>
        FNC_UNKNOW = 0,
        FNC_MAT = 1,
        FNC_PRF = 2,
        FNC_PCS = 4,
        FNC_BAR = 8,
    }

    [System.Flags]
    public enum FncFace
    {
        /// <summary>
        /// Faces combine as bits; Unknow (0) means no face is set.
        /// </summary>
        Unknow = 0,
        DA = 1,
        DB = 2,
        DC = 4,
        DD = 8,
    }

    public enum FncMacroType
    {
        Cope,
        Notch,
        Mill,
        SpMacro,
        Fold,
    }

    public enum MacroParamName
    {
        /// <summary>
        /// The values are implicit, so ALFA is 20 and BETA is 21.
        /// </summary>
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        S,
        T,
        ALFA,
        BETA,
    }

    public enum FncMark
    {
        Null = -1,
        Standard = 0,
        Drawer = 1,
        Milling = 2,
        Plasma = 3,
        Scribing = 4,
        Inkjet = 5,
        InkjetBarCode = 6,
        Pneumatic = 7,
        PneumaticBarCode = 8,
        Laser = 9,
        // Other-version members: the marking modes by which Jalvavel.Hmi's FNC to panel conversion (159) picks a mark's font and its matrix marking; own values (chosen).
        Chisel = 10,
        Dot = 11,
        Arc = 12,
        Hammered = 13,
        Mila = 14,
        Stamped = 15,
    }

    public enum FncTube
    {
        Undefined = 0,
        Delete = 1,
        Skipped = 2,
        DrillTrough = 3,
    }

    public enum FncUnit
    {
        Millimeter = 0,
        Inch = 1,
        InchFraction = 2,
        // Other-version name of Millimeter, which Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) and the Telsazo export (116) set a bar's unit to.
        mm = Millimeter,
        // Other-version members that Jalvavel.Processes.Plm's Minosse and Rensaren checking programs (082) set a part's unit to; own values (chosen).
        Unknowk = 4,
        m = 5,
        // Other-version member: the unit of the Telsazo export's single part programs (116); own value (chosen).
        Pieces = 6,
    }

    public enum RensarenStep
    {
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        // Other-version names of the ten steps that the Telsazo export (116) writes a part's program for: no step, then steps 1 to 9.
        No = A,
        Step1 = B,
        Step2 = C,
        Step3 = D,
        Step4 = E,
        Step5 = F,
        Step6 = G,
        Step7 = H,
        Step8 = I,
        Step9 = J,
        // The step of a Rensaren message before its first step (116's Telsazo export; the messages' steps run from AtoB = 1).
        None = A,
        // Other-version members: the machining step and the probing steps of the Telsazo export's plate alignment (116), in the order it compares them; own values (chosen).
        Machine = 10,
        NONE = 11,
        PROBING = 12,
        PROBING_RACK = 13,
        ANGLES = 14,
        POSITIONING = 15,
        TOLERANCE_CONTROL = 16,
        UNWARRANTIED_POSITIONING = 17,
    }
}
