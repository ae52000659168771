namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Column and property names of the part view row that another version's pieces read as FactColPart. A name
    /// without the underscore is the column of the same name; an underscore name stands for the column after it (chosen).
    /// </summary>
    internal static class FactColPart
    {
        public const string PCE_LEN = "PCE_LEN";
        public const string PCE_MAJO = "PCE_MAJO";
        public const string PCE_REF = "PCE_REF";
        public const string PCE_WDT = "PCE_WDT";
        public const string PRD_NAM = "PRD_NAM";
        public const string PRF_NAM = "PRF_NAM";
        public const string _FAM_DIM_COUNT = "FAM_DIM_COUNT";  // chosen
        public const string _FAM_MAJO = "FAM_MAJO";  // chosen
        public const string _LEN = "PCE_LEN";  // chosen: the part's length column, zeroed when the family has no dimension
        public const string _PCE_LEN_REAL = "PCE_LEN_REAL";  // chosen
        public const string _PCE_LEN_UNP = "PCE_LEN_UNP";  // chosen
        public const string _PCE_MAJO = "PCE_MAJO";  // chosen
        public const string _PCE_REF = "PCE_REF";  // chosen
        public const string _PCE_WDT_REAL = "PCE_WDT_REAL";  // chosen
        public const string _PCE_WDT_UNP = "PCE_WDT_UNP";  // chosen
        public const string _PRD_ID = "PRD_ID";  // chosen
        public const string _PRD_MAJO = "PRD_MAJO";  // chosen
        public const string _PRF_NAM = "PRF_NAM";  // chosen
        public const string _PRF_PRF = "PRF_PRF";  // chosen
        public const string _QTY_MAX = "QTY_MAX";  // chosen
        public const string _WDT = "PCE_WDT";  // chosen: the part's width column, zeroed when the family has fewer than two dimensions
    }
}

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Property names of the part view row that another version's PartView_Row piece reads as Fields; each constant
    /// is the property of the same name.
    /// </summary>
    internal static class Fields
    {
        public const string LAN_QTY_CMP = "LAN_QTY_CMP";
        public const string PCE_NAM = "PCE_NAM";
        public const string PRD_QTY = "PRD_QTY";
    }
}

namespace NormeLin.Plm.PartView
{
    /// <summary>A column name as another version's PartView_Row piece reads it, by Name or DBName (both the column).</summary>
    internal sealed class PartViewColumnName
    {
        public PartViewColumnName(string name) { Name = name; }
        public string Name { get; }
        public string DBName => Name;
    }
}
