namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A phase of a project.
	/// </summary>
	public interface IPhaseDto
	{
	}
}
