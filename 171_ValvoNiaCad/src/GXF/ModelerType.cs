namespace ValvoNia.Cad.GXF
{
	/// <summary>
	/// Modeler dimension; the names start with an underscore because they begin with a digit.
	/// </summary>
	public enum ModelerType
	{
		Undefined = 0,
		_2D = 1,
		_3D = 2
	}
}
