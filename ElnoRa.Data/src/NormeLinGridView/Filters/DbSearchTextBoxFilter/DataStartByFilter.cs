/*
 * Starts-with filter: only a trailing % is added, so "ab" gives "Field LIKE 'ab%' ", matching
 * values whose first characters are the processed search text.
 */
using ValvoNia.Base.Tools;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataStartByFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "Debute par"; }
        }

        public DataStartByFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {

        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " LIKE '" + StringFunctions.StringToRowFilterLike(value) + "%' ";
        }
    }
}
