namespace ZalneBex.Enums.Analysis
{
	/// <summary>
	/// Sub-statuses for dashboard cards. They are implicit and order-based, so new members belong
	/// at the end.
	/// </summary>
	public enum DashboardCardSubStatus
	{
		Unknown,
		Creation,
		Evaluation,
		Aborted,
		Purchase,
		ToProduce,
		Production,
		Finished,
		Archived,
		NotManaged,
		Merge,
		NotPlmFeedback,
		Pending,
		Checked,
		Sent,
		Delivered,
		Invalid,
		ToCheck,
		ErrorOnSize,
		ErrorOnWeight,
		ErrorOnQty,
		Prepared,
		ErrorOnCompatibility,
		ErrorOnProjectWeight,
		Validated,
		Cleared
	}
}
