/*
 * Negated ends-with filter: a leading % with NOT LIKE, so "ab" gives "Field NOT LIKE '%ab' ",
 * keeping the values that do not end with the processed text.
 */
using ValvoNia.Base.Tools;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataNotEndByFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "N'est pas fini par"; }
        }

        public DataNotEndByFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {
        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " NOT LIKE '%" + StringFunctions.StringToRowFilterLike(value) + "' ";
        }
    }
}
