namespace ElnoRa.Graphics.WorkUnits
{
    // The constant class did not come with the commit and no part holds it; nothing shows the values of these
    // translation keys (NestingPartPreviewWorkUnitSolid3D), so each is named after itself (chosen).
    internal static class Constant
    {
        internal const string IdGenerateGraphics = "IdGenerateGraphics"; // chosen

        internal const string IdStartPartialModeling = "IdStartPartialModeling"; // chosen
    }
}
