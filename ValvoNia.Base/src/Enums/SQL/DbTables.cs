namespace ValvoNia.Base.Enums.SQL
{
    /// <summary>
    /// SQL table names, named by NormeLin.Base Project_Factory.GetCommandToUpdateDocFlag (another version).
    /// </summary>
    public static class DbTables
    {
        /// <summary>Table of accountancy account items (chosen: the name itself; no SQL text in the tree gives it).</summary>
        public static class AccountancyAccountItem
        {
            public const string Name = "AccountancyAccountItem";
        }
    }
}
