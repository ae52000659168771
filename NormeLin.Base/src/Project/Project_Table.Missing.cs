// The table and column names of another version that 053's task editor (FormTaskEditorManager) gives its project search boxes,
// written from that caller: the table's own name and id column, the name column Project_Row reads; the wording column shows no name.
namespace NormeLin.Base.Project
{
    public partial class Project_Table
    {
        public const string DefaultTableName = TABLE_NAME;
        public const string IdColumnName = COL_I_ID;
        public const string NameColumnName = "COM_NAM";
        // The feedback-type column name (another version's) that 053's project scheduling manager links the project table to the
        // project feedback-type table on after a project edit; its own name (chosen).
        public const string FDB_TYP_ID_col = "FDB_TYP_ID";
        public static string WordingColumnName => throw new System.NotImplementedException("Project_Table.WordingColumnName: another version's column; no piece shows which column it names");
    }
}
