namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
	///<summary>
	/// Call number
	/// </summary>
	[System.Serializable]
	public enum CN
	{
		/// <summary>
		/// Serializable with implicit values 0 to 2; reordering changes saved settings.
		/// </summary>
		DrillingLine,

		AngleLine,

		PlatePunching
	}
}
