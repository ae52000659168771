namespace NormeLin.Base.Param
{
    /// <summary>
    /// Parameter names of another version that 053's package screen (Ship/FormPackageManager) reads and restores; no part
    /// holds this class or gives their values: each is the name itself (chosen).
    /// </summary>
    public static class Fields
    {
        /// <summary>The company's package counter (the next package number when packages are numbered by company).</summary>
        public const string PrmValuePkgCounter = "PrmValuePkgCounter";
    }
}
