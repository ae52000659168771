namespace NormeLin.Base.Project
{
    /// <summary>
    /// Column names of another version's project row that 053's package screen (Ship/FormPackageManager) reads; no part
    /// holds this class or gives their values: each is the column's name (chosen).
    /// </summary>
    public static class Fields
    {
        /// <summary>The project's package counter column.</summary>
        public const string PRO_PKG_CNT_Field = "PRO_PKG_CNT";
    }
}
