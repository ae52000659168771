namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A project.
	/// </summary>
	public interface IProjectDto
	{
	}
}
