namespace ValvoNia.Cad {
    /// <summary>
    /// An IFC file: read (and converted to Cam3D) only; it holds an open model, so it is disposed.
    /// </summary>
    public interface IIfcFile : ICadFile, System.IDisposable {
    }
}
