namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// The column names of the MEF table that UpdateMef reads its rows by, named after themselves as the tables' Fields classes are
    /// (another version's class; no piece holds it).
    /// </summary>
    internal static class MEF_DB
    {
        public const string MEF_ID = "MEF_ID";
        public const string MEF_NAM = "MEF_NAM";
    }
}
