/*
 * How a nesting stock bar is cut: normal (0, the default), to length, or in half.
 */
namespace ZalneBex.Enums.Nesting
{
	public enum NestingStockCutToLength
	{
		Normal,
		CutToLength,
		BarInHalf
	}
}
