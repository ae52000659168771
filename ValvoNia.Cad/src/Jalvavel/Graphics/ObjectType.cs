namespace Jalvavel.Graphics
{
    /// <summary>
    /// The trailing comma after Bench is allowed and changes no values.
    /// </summary>
    public enum ObjectType
    {
        Unknown = 0,
        Part = 1,
        ProfileItem = 2,
        ProjectPreview = 3,
        BarNesting = 4,
        PlateNesting = 5,
        NestingStock = 6,
        NestingPart = 7,
        NestingRemain = 8,
        Bench = 9,
        // Other-version names that NormeLin.Plm (030: Cam3DAssemblyRowManager.cs, Cam3DDrawingRowManager.cs) reads; no part gives their values: chosen.
        Body = 10,
        GraphicsData = 11,
        // Other-version name that ElnoRa.Graphics (169: PartAutocad2D) reads for its DxfPartObject; no part gives its value: chosen.
        DxfPart = 12,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        LegendCollection = 13,
        // Other-version name that ElnoRa.Graphics (169: GraphicWorkUnitExtrudedCAD) reads for the extruded part of a CAD file; no part gives its value: chosen.
        EXTRUDED_PART = 14,
        // Other-version name (so spelt) that ElnoRa.Graphics (169: ViewportEyeshotCAD) expects for the graphics of a CAD file; no part gives its value: chosen.
        Enity = 15,
        // Other-version name that ValvoNia.Services.Cad (055: AssemblyPreviewConverter) checks on a ProjectPreviewObject, whose type is always ProjectPreview.
        Group = ProjectPreview,
        // Other-version name that ValvoNia.Services.Cad (055: BarPreviewConverter) checks on a BarNestingObject, whose type is always BarNesting.
        Cutting = BarNesting,
    }
}
