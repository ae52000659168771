namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is 0, meaning not approved.
	/// </summary>
	public enum OrderApprovalStatus
	{
		None = 0,
		Approved = 1,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Validated = 2,
		AwaitingApproval = 3
	}
}
