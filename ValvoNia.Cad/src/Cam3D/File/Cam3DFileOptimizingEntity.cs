using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file optimizing entities.
	/// </summary>
	[Flags]
	public enum Cam3DFileOptimizingEntity
	{
		/// <summary>
		/// <para>
		/// All available entities.
		/// </para>
		/// </summary>
		All = 0x_0_0000_003F,
		/// <summary>
		/// <para>
		/// No entity.
		/// </para>
		/// </summary>
		None = 0x_0_0000_0000,
		/// <summary>
		/// <para>
		/// Nesting entity.
		/// </para>
		/// </summary>
		Nesting = 0x_0_0000_0001,
		/// <summary>
		/// <para>
		/// Stock entity.
		/// </para>
		/// </summary>
		Stock = 0x_0_0000_0002,
		/// <summary>
		/// <para>
		/// Part entity.
		/// </para>
		/// </summary>
		Part = 0x_0_0000_0004,
		/// <summary>
		/// <para>
		/// Remain entity.
		/// </para>
		/// </summary>
		Remain = 0x_0_0000_0008,
		/// <summary>
		/// <para>
		/// Cutting entity.
		/// </para>
		/// </summary>
		Cutting = 0x_0_0000_0010,
		/// <summary>
		/// <para>
		/// Item entity.
		/// </para>
		/// </summary>
		Item = 0x_0_0000_0020
	}
}
