namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A drawing of a project.
	/// </summary>
	public interface IDrawingDto
	{
	}
}
