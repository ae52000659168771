using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// This condition defines where is the telling sensor ?
	/// </summary>
	[Serializable]
	public enum Sensing
	{
		/// <summary>
		/// None
		/// </summary>
		None,
		/// <summary>
		/// By W side
		/// </summary>
		WZ,
		/// <summary>
		/// By the outside on W side
		/// </summary>
		W,
		/// <summary>
		/// By the outside on Z side
		/// </summary>
		Z,
	}
}
