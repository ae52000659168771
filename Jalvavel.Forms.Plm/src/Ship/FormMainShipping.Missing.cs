// The main shipping form's composition-grid columns that its manager (FormMainShippingManager.GetShippingProjects) finds by name and no piece
// of this form declares (another version's designer columns), written from that caller: the order column and the
// workstation column of the composition details. This version's grid builds its columns from its layout, so a grid without
// them finds no index for either.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShipping
    {
        internal DataGridViewTextBoxColumn colCommandeDet = new DataGridViewTextBoxColumn { Name = nameof(colCommandeDet) };
        internal DataGridViewTextBoxColumn colWsLibDet = new DataGridViewTextBoxColumn { Name = nameof(colWsLibDet) };
    }
}
