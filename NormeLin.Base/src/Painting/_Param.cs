namespace NormeLin.Base.Painting
{
    /// <summary>
    /// Names of the PAINTING table and its columns, as the painting factory and row read them.
    /// </summary>
    internal static partial class _Param
    {
        public const string Table_Painting = Painting_Table.Name;

        public const string colPNT_ID = "PNT_ID";
        public const string colPNT_NOM = "PNT_NOM";
        public const string colPNT_THK = "PNT_THK";
        public const string colPNT_BUN_UNIT = "PNT_BUN_UNIT";
        public const string colPNT_SYMX = "PNT_SYMX";
        public const string colPNT_SYMY = "PNT_SYMY";
        public const string colPNT_SYMXY = "PNT_SYMXY";
        public const string colPNT_TYP = "PNT_TYP";
        public const string colPNT_USI = "PNT_USI";

        /// <summary>Name parameter of SPPAINTING_ByNam.</summary>
        public const string Param_PNT_NAM = "@PNT_NAM";
    }
}
