/*
 * Text filter that builds each piece's term as a leading fragment, the data property name, a
 * second fragment, the piece passed through StringFunctions.StringToRowFilterLike, and a closing
 * fragment.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextEndByFilter : TextBaseFilter
    {
        public override string Name
        {
            get { return cp.eab(31404); }
        }

        public TextEndByFilter(DataGridViewColumn column) : base(column)
        {
        }

        public override string GetStringFilter(string slitStringValue)
        {
            
            return cp.eab(31399) + DataPropertyName + cp.eab(31421) + StringFunctions.StringToRowFilterLike(slitStringValue) + cp.eab(31415);
        }
    }
}
