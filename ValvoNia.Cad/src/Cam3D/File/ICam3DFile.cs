namespace ValvoNia.Cad.Cam3D.File
{
    /// <summary>
    /// A file holding a Cam3D object (Cam3DFile, in its default or CncPart form).
    /// </summary>
    public interface ICam3DFile
    {
    }
}
