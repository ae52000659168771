namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Quarter and half turns about one axis; negative is only given for 90 degrees.
	/// </summary>
	public enum RotationType
	{
		None = 0,
		RotationX90Positive = 1,
		RotationX90Negative = 2,
		RotationX180Positive = 3,
		RotationY90Positive = 4,
		RotationY90Negative = 5,
		RotationY180Positive = 6,
		RotationZ90Positive = 7,
		RotationZ90Negative = 8,
		RotationZ180Positive = 9,
		// Other-version names that NormeLin.Plm (030: Part_Row.11.cs) reads; no part gives their values: chosen.
		UVU = 10,
		V = 11,
		// Other-version members that NormeLin.Plm's CamBuilder names; own values (chosen).
		ReverseAxisX = 12,
		RotateX = 13,
		RotateY = 14,
		MirrorFace = 15,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		Z180D = 16,
		// Other-version names that 121 (WA.DraneRa.Export) reads; RotXY: own value (chosen).
		RotX = RotateX,
		RotY = RotateY,
		RotXY = 17,
		// Other-version names that ValvoNia.Services.Cad (055: PartExtensions.AjustAutoMark, EwxConverter) reads; no part gives their values: chosen.
		XatEnd = 18,
		// Other-version names that 116's PartUtils (SetTransformation) adds: chosen.
		rotate90 = 19, // chosen
		rotate135 = 20, // chosen
		rotate180 = 21, // chosen
		rotate270 = 22, // chosen
	}
}
