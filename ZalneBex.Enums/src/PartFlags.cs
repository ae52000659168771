namespace ZalneBex.Enums
{
	/// <summary>
	/// Flags of an item part (aipa_flags). NormeLin.Plm's Part_Factory selects the item parts that carry a flag, that
	/// is whose flags differ from ItemPartWithNoFlag, which is no flag set (0).
	/// </summary>
	public enum PartFlags
	{
		ItemPartWithNoFlag = 0
	}
}
