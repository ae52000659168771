/*
 * Automatic marking setting: off at zero, otherwise with or without location.
 */
namespace ValvoNia.Cad.Cam3D
{
	public enum PartMarkingAuto
	{
		False = 0,
		TrueWithoutLocation = 1,
		TrueWithLocation = 2
	}
}
