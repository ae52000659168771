/*
 * Two graph modes with default values: Duration is 0, Weight is 1.
 */
namespace Jalvavel.Forms.Plm.Plan
{
	public enum GraphMode
	{
		Duration, Weight
	}
}
