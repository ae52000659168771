using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file project structure entities.
	/// </summary>
	[Flags]
	public enum Cam3DFileProjectStructureEntity
	{
		/// <summary>
		/// <para>
		/// All available entities.
		/// </para>
		/// </summary>
		All = 0x_0_0000_001F,
		/// <summary>
		/// <para>
		/// No entity.
		/// </para>
		/// </summary>
		None = 0x_0_0000_0000,
		/// <summary>
		/// <para>
		/// Contract entity.
		/// </para>
		/// </summary>
		Contract = 0x_0_0000_0001,
		/// <summary>
		/// <para>
		/// Project entity.
		/// </para>
		/// </summary>
		Project = 0x_0_0000_0002,
		/// <summary>
		/// <para>
		/// Drawing entity.
		/// </para>
		/// </summary>
		Drawing = 0x_0_0000_0004,
		/// <summary>
		/// <para>
		/// Assembly entity.
		/// </para>
		/// </summary>
		Assembly = 0x_0_0000_0008,
		/// <summary>
		/// <para>
		/// Part entity.
		/// </para>
		/// </summary>
		Part = 0x_0_0000_0010
	}
}
