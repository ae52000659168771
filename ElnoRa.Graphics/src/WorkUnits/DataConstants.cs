namespace ElnoRa.Graphics.WorkUnits
{
    // The constant class did not come with the commit and no part holds it; nothing shows the value, so the
    // layer name is named after itself (chosen).
    internal static class DataConstants
    {
        internal const string CAM3D_OBJECT = "CAM3D_OBJECT"; // chosen
    }
}
