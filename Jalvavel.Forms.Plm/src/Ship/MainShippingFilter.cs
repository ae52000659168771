namespace Jalvavel.Forms.Plm.Ship
{
	/// <summary>
	/// AnyFilter is -1, which means that no shipping filter is applied.
	/// </summary>
	public enum MainShippingFilter
	{
		AnyFilter = -1,
		ProjectFilter = 0,
		CustomerFilter = 1,
		MefFilter = 2,
		Subcontractor = 3,
		// Other-version filter that the main packaging manager reads as the shipping-charge (carriage) filter of its package editor and report; own value (chosen).
		PackagingFilter = 4
	}
}
