namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Written here: no part held it. The weight column PartWeight.GetFieldName gives for each weight
    /// type; the tree does not show the real column names, so these are chosen.
    /// </summary>
    internal static class GetFieldNames
    {
        public const string FN_KG = "WEIGHT_KG";
        public const string FN_G = "WEIGHT_G";
        public const string FN_BAR = "WEIGHT_BAR";
        public const string FN_TUBE = "WEIGHT_TUBE";
    }
}
