namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Metadata keys under which BarNestingPreviewWorkUnitSolid3D tags a nested part's solid with its place in the
    /// nesting; no part holds this class, and nothing gives the key texts: chosen after their names.
    /// </summary>
    internal static class EyeshotExtension
    {
        internal const string KEY_NESTING_POSITION = "NestingPosition";
        internal const string KEY_NESTING_ITEM_INDEX = "NestingItemIndex";
        internal const string KEY_NESTING_BAR_INDEX = "NestingBarIndex";
        internal const string KEY_NESTING_ITEM_ID = "NestingItemId";
    }
}
