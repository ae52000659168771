namespace ValvoNia.Base.Enums.SQL
{
    /// <summary>
    /// SQL column names, named by NormeLin.Base Project_Factory.GetCommandToUpdateDocFlag (another version).
    /// </summary>
    public static class DbField
    {
        /// <summary>Accountancy account column (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public const string AccountancyAccount = "AccountancyAccount";
    }
}
