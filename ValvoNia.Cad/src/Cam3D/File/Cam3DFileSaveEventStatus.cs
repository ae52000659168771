/*
 * Save event stages: Undefined at zero, then started and completed.
 */
namespace ValvoNia.Cad.Cam3D.File
{
	public enum Cam3DFileSaveEventStatus
	{
		Undefined = 0,
		SavingStarted = 1,
		SavingCompleted = 2
	}
}
