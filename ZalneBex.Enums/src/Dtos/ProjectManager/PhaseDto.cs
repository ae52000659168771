namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A phase of a project.
	/// </summary>
	public class PhaseDto : IPhaseDto
	{
		public int? Id { get; set; }

		public string Name { get; set; }

		public int? ProjectId { get; set; }
	}
}
