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
		// Other-version names that NormeLin.Plm (030: Part_Row.UpdateFlatStdProfile.cs) reads; no part gives their values: chosen.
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
		// Other-version members that 116's NordaVan export orients its bars and plates by; own values.
		MirroredLengthwise = 23, // chosen
		MirroredLengthwiseAndOnAxis = 24, // chosen
		RotatedZ = 25, // chosen
		Rotate180 = 26, // chosen
		Invert = 27, // chosen
		InvertX = 28, // chosen
		InvertY = 29, // chosen
		Rotation_3 = 30, // chosen
		InversedZ = 31, // chosen
		R2Z = 32, // chosen
		// Other-version members that 116's Zalmeto export tells a part's flips by; own values.
		FY180 = 33, // chosen
		FX180 = 34, // chosen
		FZ180 = 35, // chosen
		// Other-version members that 116's Valsaro and Meba exports tell a part's rotation by; own values.
		R180 = 36, // chosen
		R90 = 37, // chosen
		R270 = 38, // chosen
		Mirror = 39, // chosen
		NoRotation = 40, // chosen
		C1180 = 41, // chosen
		A090 = 42, // chosen
		C1800 = 43, // chosen
		A180 = 44, // chosen
		// Other-version members that 116's Geka export and manual setup name; own values.
		Rot0 = 45, // chosen
		Rot180 = 46, // chosen
		Rot180X = 47, // chosen
		Rot270 = 48, // chosen
		Rot90 = 49, // chosen
		RotationAxisMirror = 50, // chosen
		RotationBottomFlangeover = 51, // chosen
		RotationTopFlangeover = 52, // chosen
		RotationWebOpposite = 53, // chosen
		Short = 54, // chosen
		// Other-version members that 116's Danobat export orients its bars by; own values.
		Rot00 = 55, // chosen
		Rot02 = 56, // chosen
		Rot03 = 57, // chosen
		Rot06 = 58, // chosen
		Rot09 = 59, // chosen
		// Other-version members that 116's Velsato AFPS export turns a symmetric bar by (beside RotX/RotY); own values.
		RotZ = 60, // chosen
		RotRev = 61, // chosen
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		PositionIndependent,
		// Other-version members that 116's Velsato TDK manual setup screen (FormManualSetupTDKManager) turns the bar by; own values (chosen).
		Positive90,
		Negative90,
		// Other-version compositions (turns about X, Y, Z) that 053's affair screen's part rotate/flip buttons pass to TransformationPartAction; own values (chosen).
		Rx90Ry0Rz90,
		Rx180Ry0Rz90,
		Rx180Ry0Rz180,
		Rx270Ry0Rz90,
		Rx0Ry180Rz90,
		// The name 116's Telsazo export gives the turn of 180 degrees about X and then about Z.
		X180AndZ180 = Rx180Ry0Rz180,
	}
}
