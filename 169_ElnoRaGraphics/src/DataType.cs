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
    }
}
