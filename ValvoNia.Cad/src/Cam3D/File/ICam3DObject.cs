namespace ValvoNia.Cad.Cam3D.File
{
	/// <summary>
	/// Represents a Cam3D object with a type and a log.
	/// </summary>
	public interface ICam3DObject
	{
		/// <summary>
		/// Text log attached to the object.
		/// </summary>
		string Log
		{
			get; set;
		}

		Cam3DType Type
		{
			get; set;
		}
	}
}
