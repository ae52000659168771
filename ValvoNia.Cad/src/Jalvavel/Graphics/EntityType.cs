namespace Jalvavel.Graphics
{
    /// <summary>
    /// Members up to 15 have explicit values. StlBarNesting follows implicitly and takes 16.
    /// </summary>
    public enum EntityType
    {
        Unknown = 0,
        ProfileItem = 1,
        Part = 2,
        Stock = 3,
        BarNesting = 4,
        PlateNesting = 5,
        StockProfileItem = 6,
        NestingPart = 7,
        DstvPart = 8,
        ProjectPreview = 9,
        DxfPart = 10,
        StepPart = 11,
        Assembly = 12,
        NestingRemain = 13,
        PartSupervisor = 14,
        RollSupervisor = 15,
        StlBarNesting,
        // Other-version names that NormeLin.Plm (030: Cam3DAssemblyRowManager.cs, Cam3DDrawingRowManager.cs) reads; no part gives their values: chosen.
        DrawingItem = 17,
        PartItem = 18,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Legend = 19,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Virtuel = 20,
	}
}
