/*
 * How a dimension is matched: strictly equal (0, the default) or greater than or equal.
 */
namespace ZalneBex.Enums.Stock
{
	public enum DimensionComparison
	{
		StrictlyEqual,
		GreaterOrEqual
	}
}
