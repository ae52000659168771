namespace ValvoNia.Base.Enums.SQL
{
    /// <summary>
    /// SQL object names for accountancy accounts, named by NormeLin.Base Project_Factory.GetCommandToUpdateDocFlag (another version).
    /// </summary>
    public static class AccountancyAccount
    {
        /// <summary>Name of the SQL function that joins texts (chosen: CONCAT, as the SQL text of 030 AssemblyTool_Factory uses it).</summary>
        public const string SQLConcatFncName = "CONCAT";
    }
}
