/*
 * Search targets with explicit values: Packaging is 0, Shipping is 1.
 */
namespace Jalvavel.Forms.Plm.Ship.Search
{
	public enum SearchTarget
	{
		Packaging = 0,

		Shipping = 1

	}
}
