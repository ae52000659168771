/*
 * Holds two text filters that test whether a column value starts with the typed text: one keeps
 * matching rows and one keeps the rest. Both pass the text through
 * StringFunctions.StringToRowFilterLike and then add a trailing % wildcard inside a LIKE pattern.
 */
using System.Windows.Forms;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextNotStartByFilter : TextBaseFilter
    {
        public override string Name => nameof(TextNotStartByFilter);

        public TextNotStartByFilter(DataGridViewColumn column) : base(column)
        {

        }
        public override string GetStringFilter(string slitStringValue)
        {
            // For column "Name" and text "ab", assuming the helper returns "ab" unchanged, this
            // produces "NOT Name LIKE 'ab%'".
            return "NOT " + DataPropertyName + " LIKE '" + StringFunctions.StringToRowFilterLike(slitStringValue) + "%'";
        }
    }

    public class TextStartByFilter : TextBaseFilter
    {
        public override string Name => nameof(TextStartByFilter);
        public TextStartByFilter(DataGridViewColumn column) : base(column)
        {

        }
        public override string GetStringFilter(string slitStringValue)
        {
            // For column "Name" and text "ab", assuming the helper leaves it unchanged, this gives
            // "Name LIKE 'ab%'", the exact complement of TextNotStartByFilter.
            return DataPropertyName + " LIKE '" + StringFunctions.StringToRowFilterLike(slitStringValue) + "%'";
        }
    }

}
