namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Codes inside macro names that PartMacro reads. Old-coping names are "SPRG" + type + level + htbas + debfin + subtype
    /// (CamConverter); new names use the same level letters (A bottom flange, B top flange, C web) and I/F for start/end.
    /// Lives here, not in ValvoNia.Cad.Macro, because ValvoNia.Cad.Macro.MacroManager is the namespace of the macro classes.
    /// </summary>
    internal static class MacroManager
    {
        public const string B = "A", T = "B", F = "C";
        public const string R = "F"; // chosen: the letter Exp1/Exp2 swap with F on mirrored U sections
        public const string I1 = "I", F1 = "F", R1 = "R1";
        public const string _L = "AI", _R = "BI", _T = "AF", _D = "BF", _BL = "HD", _BR = "HF", _TL = "BD";
        public const string _BL1 = "HI", _TL1 = "BI"; // chosen: start written I instead of D
        public const string _1 = "1", _2 = "2"; // chosen: corner digit of notch names
        public const string AlvCantoE = "A", _0 = "B", GPE = "C", IE = "R";
        public const string GroupPrefix1 = "EST", GroupPrefix2 = "SC", GroupPrefix3 = "SA", GroupPrefix4 = "R1", GroupPrefix5 = "INT";
        public const string GroupPrefix6 = "APAR"; // chosen
        public const string SubtypeY = "Y0", SubtypeY1 = "Y1", SubtypeY2 = "Y2", SubtypeY3 = "Y3", SubtypeY4 = "Y4", SubtypeY5 = "Y5", SubtypeU = "U0", SubtypeU1 = "U1"; // chosen
        public const string NotchY1 = "INTCY1", NotchU = "INTCU0", NotchU1 = "INTCU1"; // chosen
        public const string BHB = "BHB", BHB1 = "BHB1", BHB2 = "BHB2", BHB3 = "BHB3"; // chosen
        public const string RM = "RM", RM1_L = "RM1_L", RM1_D = "RM1_D", RM2_L = "RM2_L", RM1_B = "RM1_B"; // chosen, like the RR1_L keys
    }
}
