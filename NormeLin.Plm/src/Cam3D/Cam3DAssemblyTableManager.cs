
/*
 * Manages assembly rows over a Cam3D table item, passing null as the second base argument and
 * keeping no table context.
 */
namespace NormeLin.Plm.Cam3D
{
	[System.Diagnostics.DebuggerDisplay("NbRows={this.rows.Count}")]
	public sealed class Cam3DAssemblyTableManager : Cam3DTableManager<Cam3DAssemblyRowManager>
	{
		public Cam3DAssemblyTableManager(SOLVEVAN_Cam3DTableItem table)
			:base(table, null)
		{
		}

		public override void UpdateTableContext()
		{
		}
	}
}
