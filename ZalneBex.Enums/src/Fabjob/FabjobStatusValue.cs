namespace ZalneBex.Enums.Fabjob
{
	/// <summary>
	/// Values are spaced by 10, which leaves room between the statuses.
	/// </summary>
	public enum FabjobStatusValue
	{
		Evaluation = 10,
		Aborted = 20,
		Purchasing = 30,
		ToProduce = 40,
		Production = 50,
		Finished = 60,
		Archived = 70,
		NotPlmFeedback = 100,
		// Other-version members that Jalvavel.Logic's DashboardService maps to card statuses; own values (chosen).
		Created = 110,
		AllCallOff = 120,
		PartialCallOff = 130,
		Started = 140,
		OutBoxTrapped = 150,
		InBoxTrapped = 160,
		Delivered = 170,
		Closed = 180
	}
}
