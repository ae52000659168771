/*
 * Scanning message severities: Message 0, Warning 1, Error 2.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	public enum ShippingScanningMessageType
	{
		Message, Warning, Error
	}
}
