// NormeLin.Base.Project.Project_: a column name of another version that StockImport reads a project's contract by; in no
// part, written from that caller: the project table's contract column (137's Project_Base_Row; chosen).
namespace NormeLin.Base.Project
{
    internal static class Project_
    {
        public const string CNT_ID = "CNT_ID";
    }
}
