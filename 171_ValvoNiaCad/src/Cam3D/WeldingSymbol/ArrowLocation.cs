namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// Side the weld symbol arrow points to.
	/// </summary>
	public enum ArrowLocation
	{
		Left = 0,
		Right = 1
	}
}
