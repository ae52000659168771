namespace ValvoNia.Cad.Cam3D.File
{
    // Written from its caller (116's CAM3D import, another version), which disposes a file whose header it refuses.
    public sealed partial class Cam3DFile
    {
        /// <summary>
        /// Releases what the file has loaded (its model and buffer). The file is read into memory and holds no handle, so
        /// nothing else is closed.
        /// </summary>
        public void Dispose()
        {
            this.Cam3D = null;
            this.Buffer = null;
        }
    }
}
