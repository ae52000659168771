namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Where a lead cut lies along the part; Unknown is the zero default.
	/// </summary>
	public enum PartLeadcutPosition
	{
		Unknown = 0,
		Left = 1,
		Intermediate = 2,
		Right = 3,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		LeadCutMiddle = 4,
	}
}
