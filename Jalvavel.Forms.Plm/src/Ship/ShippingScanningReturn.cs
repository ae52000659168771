/*
 * Scanning outcomes: Success 0, Error 1, UnknownItem 2, NoMoreAvailable 3.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum ShippingScanningReturn
	{
		Success, Error,
		UnknownItem,
		NoMoreAvailable
	}
}
