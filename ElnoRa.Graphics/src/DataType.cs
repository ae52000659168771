namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kind of data a viewport is created for (GraphicControl.CreateViewports defaults to
    /// Unknown).
    /// </summary>
    public enum DataType
    {
        Unknown,
        Solids,
        Mesh,
        CAM,
        Autocad,
        Dstv,
        Step,
        STL,
        EMF,
        // Other-version names that ValvoNia.Services.Cad (055: src/Modeler converters and computers) passes; values of their own: chosen.
        Null = 9,
        None = 10,
        Algrebraic = 11,
        // Other-version name that Jalvavel.Viewer (114: SelbeRelViewerManager) opens IFC files with; a value of its own: chosen.
        Ifc = 12,
        // Other-version name that Jalvavel.Forms.Plm (053: FormSupervisorBenchPreviewManager) creates its bench viewport with; a value of its own: chosen.
        Bench = 13,
        // Other-version names that Jalvavel.Interfaces.Plm's STEP import screen (116: FormImportStepManager) creates its 3D and 2D viewports with; values of their own: chosen.
        Graphics3D = 14,
        Graphics2D = 15,
        // Other-version name that Jalvavel.Processes.Plm (082: ComputeAssemblyBoundingBox) creates its assembly viewport with; a value of its own: chosen.
        Project = 16,
        // Other-version data that 085's preview window shows in its workshop views; a value of its own: chosen.
        ProductionTime = 17,
        // Other-version data the affair screen creates its preview viewports for; a value of its own: chosen.
        Object = 18,
        // Other-version data the linear nesting screen (053: FormLinearNestingManager) creates its document viewport for; a value of its own: chosen.
        Document = 420,
    }
}
