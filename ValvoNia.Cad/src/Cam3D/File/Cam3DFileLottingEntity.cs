using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file lotting entities.
	/// </summary>
	[Flags]
	public enum Cam3DFileLottingEntity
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
		/// Phase entity.
		/// </para>
		/// </summary>
		Phase = 0x_0_0000_0001,
		/// <summary>
		/// <para>
		/// Job entity.
		/// </para>
		/// </summary>
		Job = 0x_0_0000_0002,
		/// <summary>
		/// <para>
		/// Composition entity.
		/// </para>
		/// </summary>
		Composition = 0x_0_0000_0004
	}
}
