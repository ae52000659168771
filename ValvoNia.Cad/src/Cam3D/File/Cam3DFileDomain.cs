using System;

namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D file domain.
	/// </summary>
	[Flags]
	public enum Cam3DFileDomain
	{
		/// <summary>
		/// <para>
		/// All available entities.
		/// </para>
		/// </summary>
		All = 0x_0_0000_03FF,
		/// <summary>
		/// <para>
		/// No entity.
		/// </para>
		/// </summary>
		None = 0x_0_0000_0000,
		/// <summary>
		/// <para>
		/// BaseData domain.
		/// </para>
		/// </summary>
		BaseData = 0x_0_0000_0001,
		/// <summary>
		/// <para>
		/// CompanyData domain.
		/// </para>
		/// </summary>
		CompanyData = 0x_0_0000_0002,
		/// <summary>
		/// <para>
		/// ProjectStructure domain.
		/// </para>
		/// </summary>
		ProjectStructure = 0x_0_0000_0004,
		/// <summary>
		/// <para>
		/// Toolings domain.
		/// </para>
		/// </summary>
		Toolings = 0x_0_0000_0008,
		/// <summary>
		/// <para>
		/// Lotting domain.
		/// </para>
		/// </summary>
		Lotting = 0x_0_0000_0010,
		/// <summary>
		/// <para>
		/// Fabrication domain.
		/// </para>
		/// </summary>
		Fabrication = 0x_0_0000_0020,
		/// <summary>
		/// <para>
		/// Production domain.
		/// </para>
		/// </summary>
		Production = 0x_0_0000_0040,
		/// <summary>
		/// <para>
		/// ProfileItems domain.
		/// </para>
		/// </summary>
		ProfileItems = 0x_0_0000_0080,
		/// <summary>
		/// <para>
		/// PartData domain.
		/// </para>
		/// </summary>
		PartData = 0x_0_0000_0100,
		/// <summary>
		/// <para>
		/// Optimizing domain.
		/// </para>
		/// </summary>
		Optimizing = 0x_0_0000_0200
	}
}
