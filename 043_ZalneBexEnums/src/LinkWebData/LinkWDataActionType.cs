namespace ZalneBex.Enums.LinkWebData
{
	/// <summary>
	/// The single-letter members are used as they stand.
	/// </summary>
	public enum LinkWDataActionType
	{
		U,
		I,
		O
	}
}
