using System;

namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// The job the conversion started (InterfaceClient.ConvertIfcToCam3DWorkUnit, from CadCaller).
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitResponseDto
	{
		public Guid guid { get; set; }
	}
}
