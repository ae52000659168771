namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// A conversion job's state (InterfaceClient.ConvertIfcToCam3DWorkUnitStatus). Its fields are read only by CadCaller,
	/// not in the build, and nothing gives their types.
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitStatusResponseDto
	{
	}
}
