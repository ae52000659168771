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
		/// <summary>
		/// Other-version member the TDK tooling rows (JalnoRa) widen their tolerance by (chosen).
		/// </summary>
		Generate,
	}
}
