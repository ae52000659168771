namespace ZalneBex.Enums.Feedback
{
	/// <summary>
	/// Feedback is set apart at 100. Null is 0.
	/// </summary>
	public enum FeedbackEntityType
	{
		Null,
		Bar,
		Part,
		Bundle,
		Stock,
		BundleItem,
		Packet,
		Feedback = 100
	}
}
