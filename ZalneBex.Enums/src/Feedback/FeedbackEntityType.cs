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
		Feedback = 100,
		// The nesting kind NormeLin.Plm's ViewFeedbackManMapper (another version) reads its cutting-sheet columns for; own value (chosen).
		Nesting = 101
	}
}
