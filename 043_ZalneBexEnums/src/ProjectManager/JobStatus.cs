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
		Merge,
		// Other-version member that NormeLin.Plm's JobMapper falls back to for an unreadable status; own value (chosen).
		UNKNOWN = 4
	}
}
