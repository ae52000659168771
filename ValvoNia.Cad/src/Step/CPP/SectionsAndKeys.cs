namespace ValvoNia.Cad.Step.CPP
{
    /// <summary>
    /// The INI sections and keys under which StepCPPOptions saves its settings, and the yes/no
    /// values it writes for the flags (read back as 1 = yes).
    /// </summary>
    internal static class SectionsAndKeys
    {
        public const string cOUI = "1";
        public const string cNON = "0";

        public const string cSIMPLIFY_DECIMAL = "SIMPLIFY_DECIMAL";
        public const string cSIMPLIFY_DECIMAL_SimplifyDecimal = "SimplifyDecimal";
        public const string cSIMPLIFY_DECIMAL_UniteCourante = "UniteCourante";
        public const string cSIMPLIFY_DECIMAL_UniteDefaut = "UniteDefaut";

        public const string cSTEP_CPP_4001 = "STEP_CPP_4001";
        public const string cSTEP_CPP_4001_Precision = "Precision";
        public const string cSTEP_CPP_4001_Nurbs = "Nurbs";
        public const string cSTEP_CPP_4001_Scale = "Scale";
        public const string cSTEP_CPP_4001_DrillTransform = "DrillTransform";
        public const string cSTEP_CPP_4001_DrillTransformDiam = "DrillTransformDiam";
        public const string cSTEP_CPP_4001_TTransform = "TTransform";
        public const string cSTEP_CPP_4001_TTransformB = "TTransformB";
        public const string cSTEP_CPP_4001_TTransformC = "TTransformC";
        public const string cSTEP_CPP_4001_Machine4003 = "Machine4003";
        public const string cSTEP_CPP_4001_Layer4003 = "Layer4003";
        public const string cSTEP_CPP_4001_HPrefix4003 = "HPrefix4003";
        public const string cSTEP_CPP_4001_TubePrefix4003 = "TubePrefix4003";
        public const string cSTEP_CPP_4001_Nomenclature = "Nomenclature";
    }
}
