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
    }
}
