/*
 * Hidden text-box grid column holding a replaceable array of filters; the field combo box paints
 * these items as bold titles.
 */
using System.Windows.Forms;

namespace ElnoRa.NormeLinGridView.Filters
{
    public class VirtualColumnFilter : DataGridViewTextBoxColumn
    {

        private IFilter[] filterList;
        public IFilter[] FilterList { get { return filterList; } set { filterList = value; } }
        public VirtualColumnFilter()
        {
            this.Visible = false;
        }
    }
}
