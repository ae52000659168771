/*
 * Ends-with filter: only a leading % is added, so "ab" gives "Field LIKE '%ab' ", matching values
 * whose last characters are the processed search text.
 */
using ValvoNia.Base.Tools;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataEndByFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "Fini par"; }
        }

        public DataEndByFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {
        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " LIKE '%" + StringFunctions.StringToRowFilterLike(value) + "' ";
        }
    }
}
