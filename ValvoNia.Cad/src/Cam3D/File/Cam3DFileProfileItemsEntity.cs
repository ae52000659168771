using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file profile items entities.
	/// </summary>
	[Flags]
	public enum Cam3DFileProfileItemsEntity
	{
		/// <summary>
		/// <para>
		/// All available entities.
		/// </para>
		/// </summary>
		All = 0x_0_0000_0007,
		/// <summary>
		/// <para>
		/// No entity.
		/// </para>
		/// </summary>
		None = 0x_0_0000_0000,
		/// <summary>
		/// <para>
		/// PartProfileItem entity.
		/// </para>
		/// </summary>
		PartProfileItem = 0x_0_0000_0001,
		/// <summary>
		/// <para>
		/// StockProfileItem entity.
		/// </para>
		/// </summary>
		StockProfileItem = 0x_0_0000_0002,
		/// <summary>
		/// <para>
		/// CuttingProfileItem entity.
		/// </para>
		/// </summary>
		CuttingProfileItem = 0x_0_0000_0004
	}
}
