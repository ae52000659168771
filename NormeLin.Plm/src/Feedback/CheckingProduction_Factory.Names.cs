namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Parameter names of the checking production reads, as their SQL text spells them
    /// (SQL Server matches parameter names without regard to case).
    /// </summary>
    internal static class ParameterNames
    {
        public const string EmpId = "@EmpId";
        public const string PcsId = "@PcsId";
        public const string JobId = "@jobId";
        public const string ChpId = "@ChpId";
        public const string CustomValue = "@Value";
        public const string IdChp = "@chpIds";
        public const string IdChj = "@chjIds";
    }

    /// <summary>The columns of the vue_CheckingProduction view that GetActives groups its rows by.</summary>
    internal static class CheckingProduction_ViewRow
    {
        internal static class Columns
        {
            public const string CHP_CHJ_ID = "CHP_CHJ_ID";
            public const string EMP_ID = CheckingProduction_Table.EMP_ID;
        }
    }

    public partial class CheckingProduction_Row
    {
        /// <summary>The column names the factory filters the rows by.</summary>
        internal static class Columns
        {
            public const string EMP_ID = CheckingProduction_Table.EMP_ID;
        }
    }
}
