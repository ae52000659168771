using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Status point.
	/// </summary>
	[Serializable]
	public enum Unloading
	{
		/// <summary>
		/// Back.
		/// </summary>
		Back,
		/// <summary>
		/// Front.
		/// </summary>
		Front,
	}
}
