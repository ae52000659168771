/*
 * Leadcut kinds numbered zero to three; Straight is the zero default.
 */
namespace ValvoNia.Cad.Cam3D
{
	public enum PartLeadcutType
	{
		Straight = 0,
		ChamferTop = 1,
		ChamferBottom = 2,
		StraightForScrap = 3,
	}
}
