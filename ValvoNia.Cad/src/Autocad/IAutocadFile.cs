namespace ValvoNia.Cad {
    /// <summary>
    /// An AutoCAD (DXF/DWG) graphics file.
    /// </summary>
    public interface IAutocadFile : ICadGraphicsFile {
    }
}
