/*
 * Text filter whose term for each comma-separated piece is the data property name followed by the
 * piece as returned by StringFunctions.StringToRowFilterLike, placed between fixed fragments.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextContientFilter : TextBaseFilter
    {
        public override string Name
        {
            get { 
                return cp.eab(31434); 
            }
        }

        public TextContientFilter(DataGridViewColumn column) : base(column)
        {
        }

        public override string GetStringFilter(string slitStringValue)
        {
           
            // A null DataPropertyName concatenates as an empty string.
            return DataPropertyName + cp.eab(31429) + StringFunctions.StringToRowFilterLike(slitStringValue) + cp.eab(31403);
            

        }
    }
}
