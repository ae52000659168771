/*
 * Scanned item kinds: Undefined is 0, then Package, Assembly and Part.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum ShippingScanningItem
	{
		Undefined, Package, Assembly, Part
	}
}
