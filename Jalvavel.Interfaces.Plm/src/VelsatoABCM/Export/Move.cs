/*
 * Travel direction choice; LeftToRight is value 0, so it is the default.
 */
namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
	public enum Move
	{
		LeftToRight,
		RightToLeft
	}
}
