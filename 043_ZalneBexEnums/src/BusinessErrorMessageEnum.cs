namespace ZalneBex.Enums
{
	/// <summary>
	/// These are the kinds of business-rule failures reported to callers.
	/// </summary>
	public enum BusinessErrorMessageEnum
	{
		UnknowElement = 0,
		InvalidStatus = 1,
		NoDetail = 2,
		Incoherence = 3
	}
}
