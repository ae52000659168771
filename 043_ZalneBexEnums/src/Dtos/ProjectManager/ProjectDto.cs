namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A project (ProjectManagerApiClient.GetProjects).
	/// </summary>
	public class ProjectDto : IProjectDto
	{
	}
}
