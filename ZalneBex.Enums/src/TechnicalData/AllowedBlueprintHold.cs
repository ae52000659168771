namespace ZalneBex.Enums.TechnicalData
{
	/// <summary>
	/// The kind of hold allowed on a blueprint; ElnoRa's SP_ImageCell shows the hold icon for every value but None.
	/// Only None is named by a caller; its value is chosen.
	/// </summary>
	public enum AllowedBlueprintHold
	{
		None = 0
	}
}
