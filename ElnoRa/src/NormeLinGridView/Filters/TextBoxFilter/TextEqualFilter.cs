/*
 * Text filter whose term is the data property name and the piece between fixed fragments, with no
 * StringToRowFilterLike call.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public class TextEqualFilter : TextBaseFilter
    {
        public override string Name
        {
            get { return cp.eab(31369); }
        }

        public TextEqualFilter(DataGridViewColumn column) : base(column)
        {

        }

        public override string GetStringFilter(string slitStringValue)
        {
           
            // Each apostrophe is doubled, as RowFilter string literals require; for example l'an
            // becomes l''an.
            return DataPropertyName + cp.eab(31374) + slitStringValue.Replace("'", "''") + cp.eab(31365);
            
        }
    }
}
