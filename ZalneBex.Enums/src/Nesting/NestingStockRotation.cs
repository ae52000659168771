/*
 * Rotation of nesting stock in quarter turns: each value times 90 gives degrees, so Rotate270 is
 * 3.
 */
namespace ZalneBex.Enums.Nesting
{
	public enum NestingStockRotation
	{
		None,
		Rotate90,
		Rotate180,
		Rotate270
	}
}
