namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// A conversion job's state (InterfaceClient.ConvertIfcToCam3DWorkUnitStatus), as 156's CadCaller copies it and 116's
	/// IFC-API import polls it: finished when progress is off at 100; no status ends the polling.
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitStatusResponseDto
	{
		public string status { get; set; }

		public int percentProgress { get; set; }

		public bool progressEnabled { get; set; }

		public ConvertIfcToCam3DWorkUnitResultDto result { get; set; }
	}

	/// <summary>
	/// A finished conversion: the CAD model and the service's log.
	/// </summary>
	public class ConvertIfcToCam3DWorkUnitResultDto
	{
		public ZalneBex.Cad.Cam3D.Cam3DDto cam3D { get; set; }

		public string logs { get; set; }
	}
}
