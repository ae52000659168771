namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// SQL pieces, aliases and parameter names that NormeLin.Plm's Part_Factory builds its barcode and
    /// part-view queries from (written from its callers).
    /// </summary>
    public static class MvxEnum
    {
        public const string DOT = ".";
        public const string COMMA = ",";
        // chosen: the spacing of the equality in the joins.
        public const string EQUALS = " = ";
        // The aliases the joins read the material and profile tables under; the joins name the bare MAT and PRF tables (chosen).
        public const string MATIERE = "MAT";
        public const string PROFILE_SECTION = "PRF";
        // The bar-code type parameter, named as the other parameters of this layer are (chosen).
        public const string TYPE_BAR = "@TYPE_BAR";
        // The column the part and sub-part tables are related on: the first column both queries select.
        public const string NOMCOL_PCE_PCE_ID = "PCE_PCE_ID";
    }
}
