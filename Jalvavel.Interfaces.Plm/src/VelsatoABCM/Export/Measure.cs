/*
 * Measuring side choice; TopFlange is value 0, so it is the default.
 */
namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
	public enum Measure
	{
		TopFlange,
		BottomFlange
	}
}
