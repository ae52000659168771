/*
 * Load event stages: Undefined at zero, then started and completed.
 */
namespace ValvoNia.Cad.Cam3D.File
{
	public enum Cam3DFileLoadEventStatus
	{
		Undefined = 0,
		LoadingStarted = 1,
		LoadingCompleted = 2
	}
}
