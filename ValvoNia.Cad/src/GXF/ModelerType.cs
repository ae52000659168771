namespace ValvoNia.Cad.GXF
{
	/// <summary>
	/// Modeler dimension; the names start with an underscore because they begin with a digit.
	/// </summary>
	public enum ModelerType
	{
		Undefined = 0,
		_2D = 1,
		_3D = 2,
		// Other-version name that ElnoRa.Graphics (169: GraphicControl.ShowGXF) writes into the GXF header; no part gives its value: chosen.
		Eyeshot = 3,
		// Other-version name that ElnoRa.Graphics (169: ViewportEyeshot.ConvertToStepFile ConvertToGxf) writes into the GXF header; no part gives its value: chosen.
		Draft = 4,
		// Other-version name that 053's affair screen passes to GxfConverter.ToFile for its export; no part gives its value: chosen.
		Default = 5
	}
}
