namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is 0, meaning not approved.
	/// </summary>
	public enum OrderApprovalStatus
	{
		None = 0,
		Approved = 1
	}
}
