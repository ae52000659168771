namespace Jalvavel.Graphics
{
    /// <summary>
    /// Full is the zero default. Differential is the only other content kind.
    /// </summary>
    public enum GraphicContentType
    {
        Full = 0,
        Differential = 1,
        // Other-version names that ElnoRa.Graphics (169: PartDrafterViewport2D, BenchDrafterViewport3D) reads; no part gives their values: chosen.
        Solid = 2,
        Data = 3,
        // Other-version names that the ElnoRa.Graphics work units (169: GraphicWorkUnit2D, BenchPreviewWorkUnitSolid3D, BarNestingEyeshotCam2DWorkUnit2D) read; no part gives their values: chosen.
        Diagnostic = 4,
        Undisplayable = 5,
        CombinedModel = 6,
        NONE = 7,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Empty = 8,
        Design2D = 9
    }
}
