/// <summary>
/// Pairs two integer bounds, Low and High, with no check on their order.
/// </summary>
internal struct Extent
{
	public int Low;

	public int High;

}
