namespace ZalneBex.Enums.ProjectManager
{
	/// <summary>
	/// NotManaged is 0.
	/// </summary>
	public enum JobStatus
	{
		NotManaged,
		Creation,
		ToProduce,
		Merge
	}
}
