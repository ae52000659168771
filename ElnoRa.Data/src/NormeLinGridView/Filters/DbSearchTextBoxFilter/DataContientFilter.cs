/*
 * Contains filter: the processed search text is wrapped in % on both sides, so "ab" gives "Field
 * LIKE '%ab%' " and matches the text anywhere in the field.
 */
using ValvoNia.Base.Tools;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataContientFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "Contient"; }
        }

        public DataContientFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {
        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " LIKE '%" + StringFunctions.StringToRowFilterLike(value) + "%' ";
        }
    }
}
