namespace NormeLin.Plm.Drawing
{
    /// <summary>
    /// Column names of another version that 053's drawing screen (FormDrawingManager) reads on the drawing table, its status
    /// history and its feedback grid. The drawing table holds no column under these names and nothing shows their values:
    /// each is its column's own name (chosen).
    /// </summary>
    public partial class Drawing_Table
    {
        public const string rowSTA_ENT = "STA_ENT"; // chosen
        public const string rowSTA_NAM = "STA_NAM"; // chosen
        public const string rowSTA_DAT = "STA_DAT"; // chosen
        public const string rowLOG_ENG = "LOG_ENG"; // chosen
        public const string rowFBT_ID_TRANSLATED = "FBT_ID_TRANSLATED"; // chosen
        public const string rowDLFBK_TYPE = "DLFBK_TYPE"; // chosen
        public const string rowPRJ_CAT_ID = "PRJ_CAT_ID"; // chosen
    }

    /// <summary>
    /// The value another version's drawing screen gives the document links' usage entity for a new drawing (053's
    /// FormDrawingManager); in no part: its own name (chosen).
    /// </summary>
    public static class DrawingColumns
    {
        public const string Eng_Drawing_Project = "Eng_Drawing_Project"; // chosen
    }
}
