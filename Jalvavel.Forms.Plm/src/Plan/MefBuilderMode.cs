/*
 * Two builder modes with default values: FabricationJob is 0, Nesting is 1.
 */
namespace Jalvavel.Forms.Plm.Plan
{
	public enum MefBuilderMode
	{
		FabricationJob,
		Nesting
	}
}
