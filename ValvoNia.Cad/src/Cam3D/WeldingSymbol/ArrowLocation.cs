namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// Side the weld symbol arrow points to.
	/// </summary>
	public enum ArrowLocation
	{
		Left = 0,
		Right = 1,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Top = 2,
		Under = 3,
	}
}
