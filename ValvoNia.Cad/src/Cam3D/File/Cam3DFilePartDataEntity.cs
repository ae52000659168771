using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file part data entities.
	/// </summary>
	[Flags]
	public enum Cam3DFilePartDataEntity
	{
		/// <summary>
		/// <para>
		/// All available entities.
		/// </para>
		/// </summary>
		All = 0x0000_000F,
		/// <summary>
		/// <para>
		/// No entity.
		/// </para>
		/// </summary>
		None = 0x0000_0000,
		/// <summary>
		/// <para>
		/// Cad file entity.
		/// </para>
		/// </summary>
		CadFile = 0x0000_0001,
		/// <summary>
		/// <para>
		/// Deformation entity.
		/// </para>
		/// </summary>
		Deformation = 0x0000_0002,
		/// <summary>
		/// <para>
		/// Geometry entity.
		/// </para>
		/// </summary>
		Geometry = 0x0000_0004,
		/// <summary>
		/// <para>
		/// Error entity.
		/// </para>
		/// </summary>
		Error = 0x0000_0008
	}
}
