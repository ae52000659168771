namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A job of a project.
	/// </summary>
	public interface IJobDto
	{
	}
}
