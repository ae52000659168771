namespace QuavoRio.ExportCAM3D.Export
{
    public partial class DstvExport
    {
        // The NC file settings ExportDstv asks the model for (another version's Type.PlatesAndBeamNCFiles); nothing shows
        // its value (chosen: the name itself).
        private const string PlatesAndBeamNCFiles = "PlatesAndBeamNCFiles";
    }
}
