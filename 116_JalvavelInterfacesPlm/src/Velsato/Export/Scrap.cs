using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Use to define where is the scrap.
	/// </summary>
	[Serializable]
	public enum Scrap
	{
		/// <summary>
		/// on the front.
		/// </summary>
		Front,
		/// <summary>
		/// at the end chute.
		/// </summary>
		End,
	}
}
