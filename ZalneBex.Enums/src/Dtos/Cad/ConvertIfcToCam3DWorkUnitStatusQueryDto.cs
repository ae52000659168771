using System;

namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// The conversion job asked about (InterfaceClient.ConvertIfcToCam3DWorkUnitStatus, from CadCaller).
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitStatusQueryDto
	{
		public Guid guid { get; set; }
	}
}
