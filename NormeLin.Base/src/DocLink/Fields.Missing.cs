namespace NormeLin.Base.DocLink
{
    /// <summary>
    /// Column names of another version's document links that 053's package screen (Ship/FormPackageManager) hands to
    /// DocLink_Factory.GetForEntity; no part holds this class or gives their values: each is the column's name (chosen).
    /// </summary>
    public static class Fields
    {
        /// <summary>The link's document link type column.</summary>
        public const string DLN_DLT_Field = "DLN_DLT";

        /// <summary>The link's first key column.</summary>
        public const string DLN_KEY1_Field = "DLN_KEY1";
    }
}
