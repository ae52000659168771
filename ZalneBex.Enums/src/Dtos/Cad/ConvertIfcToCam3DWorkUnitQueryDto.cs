using System.IO;

namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// An IFC file and its options sent for conversion (InterfaceClient.ConvertIfcToCam3DWorkUnit, from CadCaller).
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitQueryDto
	{
		public Stream File { get; set; }

		public string Options { get; set; }
	}
}
