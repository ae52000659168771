/*
 * Two manager modes with default values: ProjectManager 0, ProductionManager 1.
 */
namespace Jalvavel.Forms.Plm
{
	public enum ProjectManagerMode
	{
		ProjectManager,
		ProductionManager
	}
}
