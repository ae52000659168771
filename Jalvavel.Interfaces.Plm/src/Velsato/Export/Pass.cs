using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Passes.
	/// </summary>
	[Serializable]
	public enum Pass
	{
		/// <summary>
		/// Pass 1.
		/// </summary>
		Pass1,
		/// <summary>
		/// Pass 2.
		/// </summary>
		Pass2,
	}
}
