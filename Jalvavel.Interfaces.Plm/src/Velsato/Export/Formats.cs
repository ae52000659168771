using ValvoNia.Base.Attributes;
using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Different formats.
	/// </summary>
	[Serializable]
	public enum Formats
	{
		/// <summary>
		/// TDK: Format 0.
		/// </summary>
		F0_TDK,
		/// <summary>
		/// TDK: Format 1.
		/// </summary>
		F1_TDK,
		/// <summary>
		/// TDK: Format 2.
		/// </summary>
		F2_TDK,
		/// <summary>
		/// TDK: Format 3.
		/// </summary>
		F3_TDK,
		/// <summary>
		/// TDK: Format 4.
		/// </summary>
		F4_TDK,
		/// <summary>
		/// AFPS: Format 5.
		/// </summary>
		F5_BDL,
		/// <summary>
		/// AFPS: Format 6.
		/// </summary>
		F6_PCD,
	}
}
