namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Values run from 1 to 9 with no zero, so default(ToolingReference) is not a named value.
	/// </summary>
	public enum ToolingReference
	{
		TopMiddle = 1,
		MiddleMiddle = 2,
		BottomMiddle = 3,
		TopBack = 4,
		MiddleBack = 5,
		BottomBack = 6,
		TopFront = 7,
		MiddleFront = 8,
		BottomFront = 9,
		// Other-version names that NormeLin.Plm (030: Cam3DPartRowManager.SetTreatmentName.cs) reads; no part gives their values: chosen.
		None = 10
	}
}
