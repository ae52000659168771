namespace Jalvavel.Interfaces.Plm.Meba.Export
{
	/// <summary>
	/// Satz type.
	/// </summary>
	[System.Serializable]
	public enum SatzType
	{
		/// <summary>
		/// Serializable with implicit values: Part = 0, SC = 1, SRS = 2.
		/// </summary>
		Part, SC, SRS
	}

	/// <summary>
	/// Unloading type.
	/// </summary>
	[System.Serializable]
	public enum UnloadingType
	{
		/// <summary>
		/// Members map to values 0 to 3 in order.
		/// </summary>
		Unlo0, Unlo1, Unlo2, Unlo3
	}
}
