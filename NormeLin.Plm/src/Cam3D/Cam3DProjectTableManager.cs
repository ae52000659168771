namespace NormeLin.Plm.Cam3D
{
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Graphics;
    using System.Diagnostics;

    /// <summary>
    /// Shows the row count in the debugger so the table can be checked without expanding it.
    /// </summary>
    [DebuggerDisplay("NbRows={this.rows.Count}")]
    public sealed class Cam3DProjectTableManager : Cam3DTableManager<Cam3DProjectRowManager>
    {
        /// <summary>
        /// The table is wrapped with no update context of its own, so the base class creates its
        /// default one.
        /// </summary>
        public Cam3DProjectTableManager(SOLVEVAN_Cam3DTableItem table) : base(table) { }

        /// <summary>
        /// Left empty on purpose: project tables keep no table context to refresh.
        /// </summary>
        public override void UpdateTableContext()
        {
        }
    }
}
