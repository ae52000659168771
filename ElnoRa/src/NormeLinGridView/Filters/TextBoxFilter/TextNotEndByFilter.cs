/*
 * Same layout as TextEndByFilter: a leading fragment, the data property name, a fragment, the
 * piece passed through StringFunctions.StringToRowFilterLike, and a closing fragment, each
 * fragment taken from its own cp.eab value.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextNotEndByFilter : TextBaseFilter
    {
        public override string Name
        {
            get { return cp.eab(31367); }
        }

        public TextNotEndByFilter(DataGridViewColumn column) : base(column)
        {
        }

        public override string GetStringFilter(string slitStringValue)
        {
            
            return cp.eab(31383) + DataPropertyName + cp.eab(31074) + StringFunctions.StringToRowFilterLike(slitStringValue) + cp.eab(31092);

        }
    }
}
