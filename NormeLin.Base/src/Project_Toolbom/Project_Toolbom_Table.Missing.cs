// The part tooling table (PRJ_PARTS_TOOLBOM) did not come with the commit: only the two column names that 194's web API
// export reads, written from that caller's own query (it selects PRJ_PARTS.PART and PRJ_PARTS_TOOLBOM.TOOLING_REFERENCE).
namespace NormeLin.Base.Project_Toolbom
{
    public partial class Project_Toolbom_Table
    {
        public const string COL_PART = "PART";
        public const string COL_TOOLING_REFERENCE = "TOOLING_REFERENCE";
    }
}
