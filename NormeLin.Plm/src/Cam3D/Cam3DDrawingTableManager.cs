/*
 * Specializes the generic Cam3D table manager for drawing rows; the constructor passes the table
 * and null to the base.
 */
using Jalvavel.Logic.Objects;
using ZalneBex;

namespace NormeLin.Plm.Cam3D
{
    [System.Diagnostics.DebuggerDisplay("NbRows={this.rows.Count}")]
    public sealed class Cam3DDrawingTableManager : Cam3DTableManager<Cam3DDrawingRowManager>
    {
        public Cam3DDrawingTableManager(SOLVEVAN_Cam3DTableItem table) : base(table, null)
        {
        }

        /// <summary>
        /// Intentionally empty, so a context update changes nothing for this table.
        /// </summary>
        public override void UpdateTableContext()
        {
        }
    }
}
