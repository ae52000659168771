/*
 * Grouping choices; Any is value 0, so an unset field defaults to Any.
 */
namespace Jalvavel.Interfaces.Plm.Cam
{
	public enum GroupType
	{
		Any, AnyWithRename, Project, CuttingSheet, Drawing, Part
	}
}
