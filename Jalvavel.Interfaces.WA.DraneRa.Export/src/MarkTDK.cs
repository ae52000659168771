/*
 * Has the same three-way shape as Mark, but with Disk instead of Signomark and without the
 * Serializable attribute.
 */
namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
	public enum MarkTDK
	{
		None,
		Disk,
		Signoscript
	}
}
