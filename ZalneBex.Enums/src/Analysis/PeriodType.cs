namespace ZalneBex.Enums.Analysis
{
	/// <summary>
	/// Null is 0 and stands for no period chosen.
	/// </summary>
	public enum PeriodType
	{
		Null = 0,
		Day = 1,
		Week = 2,
		Month = 3,
		Year = 4,
		/// <summary>The current day (062's IFeedbackService default, another version); chosen value.</summary>
		Today = 5,
		/// <summary>An hour (175's analysis helpers, another version); chosen value.</summary>
		Hour = 6
	}
}
