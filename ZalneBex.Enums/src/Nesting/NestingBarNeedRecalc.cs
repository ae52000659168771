/*
 * Reasons a nesting bar needs recalculation, valued 0, 1, 2 and 4 although the enum is not marked
 * Flags.
 */
namespace ZalneBex.Enums.Nesting
{
	public enum NestingBarNeedRecalc
	{
		None,
		Offcut,
		AfterImport = 2,
		PlateMoved = 4
	}
}
