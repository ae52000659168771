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
		UNKNOWN = 4,
		// Other-version members that Jalvavel.Logic's DashboardService maps to card statuses; own values (chosen).
		Stopped = 5,
		Started = 6,
		Delivered = 7
	}
}
