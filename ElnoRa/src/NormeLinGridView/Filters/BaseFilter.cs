/*
 * Binds the generic filter base to grid columns, so concrete filters derive without a type
 * argument.
 */
using System.Windows.Forms;


namespace ElnoRa.NormeLinGridView.Filters
{
    public abstract class BaseFilter : BaseFilter<DataGridViewColumn>
    {
        public BaseFilter(DataGridViewColumn column): base(column)
        {

        }
    }

}
