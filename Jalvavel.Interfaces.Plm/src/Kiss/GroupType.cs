/*
 * Grouping choices; Any is value 0, so it is the default.
 */
namespace Jalvavel.Interfaces.Plm.Kiss
{
	public enum GroupType
	{
		Any, AnyWithRename, Affaire, CuttingSheet
	}
}
