/*
 * Inequality filter: the text is quoted with single quotes doubled, so O'Neil gives "Field <>
 * 'O''Neil' ". A null value compares against an empty quoted string.
 */
using System;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public class DataNotEqualFilter : DataBaseFilter
    {
        public override string Name
        {
            get { return "N'est pas égale à"; }
        }

        public DataNotEqualFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            : base(dbSearchTextBoxColumn)
        {
        }

        public override string GetDataStringFilter(string champsCle, string value)
        {
            return champsCle + " <> '" + value?.Replace("'", "''") + "' ";
        }
    }
}
