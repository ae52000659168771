namespace ElnoRa.Graphics.WorkUnits
{
    // The line-type name class did not come with the commit and no part holds it; nothing shows the value of the
    // stitch line type that PartPreviewEyeshotCam2DWorkUnit2D (.AddEntity) dashes with, so it is named after itself (chosen).
    internal static class LineTypeHelper
    {
        internal const string LTD_Stitch = "LTD_Stitch"; // chosen
    }
}
