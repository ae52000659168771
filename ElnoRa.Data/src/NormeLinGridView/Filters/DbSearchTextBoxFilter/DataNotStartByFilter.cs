/*
 * Negated starts-with filter: a trailing % with NOT LIKE, so "ab" gives "Field NOT LIKE 'ab%' ",
 * keeping the values that do not begin with the processed text.
 */
using ValvoNia.Base.Tools;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataNotStartByFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "N'est pas débute par"; }
        }

        public DataNotStartByFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {
        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " NOT LIKE '" + StringFunctions.StringToRowFilterLike(value) + "%' ";
        }
    }
}
