namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// Default is 0.
	/// </summary>
	public enum RightsExpandMode
	{
		Default,
		Minimal
	}
}
