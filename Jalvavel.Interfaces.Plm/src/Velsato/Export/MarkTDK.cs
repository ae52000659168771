namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Marking on TDK machines.
	/// </summary>
	public enum MarkTDK
	{
		/// <summary>
		/// None = 0 is the default, so an unset value means no marking.
		/// </summary>
		None,
		Disk,
		Signoscript
	}
}
