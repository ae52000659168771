/*
 * Exact-match filter: the text is quoted with single quotes doubled, so O'Neil gives "Field =
 * 'O''Neil' ". A null value yields an empty quoted string.
 */
using System;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataEqualFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "Est  égale à"; }
        }

        public DataEqualFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {

        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " = '" + value?.Replace("'", "''") + "' ";
        }
    }
}
