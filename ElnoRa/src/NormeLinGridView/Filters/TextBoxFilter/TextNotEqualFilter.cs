/*
 * Text filter whose term puts a fragment before the data property name and, like TextEqualFilter,
 * inserts the piece with apostrophes doubled rather than passing it through StringToRowFilterLike.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextNotEqualFilter : TextBaseFilter
    {

        public override string Name
        {
            get { return cp.eab(31094); }
        }

        public TextNotEqualFilter(DataGridViewColumn column) : base(column)
        {
        }

        public override string GetStringFilter(string slitStringValue)
        {

            return cp.eab(31043) + DataPropertyName + cp.eab(31067) + slitStringValue.Replace("'", "''") + cp.eab(31061);

        }
    }
}
