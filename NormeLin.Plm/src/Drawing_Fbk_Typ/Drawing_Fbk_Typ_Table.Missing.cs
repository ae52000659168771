namespace NormeLin.Plm.Drawing_Fbk_Typ
{
    public partial class Drawing_Fbk_Typ_Table
    {
        /// <summary>The table's name, as its SetDescription gives it (053's drawing screen names it for its feedback grid).</summary>
        public const string tableDrawing_Fbk_Typ = "Drawing_Fbk_Typ";

        /// <summary>
        /// The translated feedback-type column of another version that 053's drawing screen shows; the table holds none of
        /// that name: its own name (chosen).
        /// </summary>
        public const string rowFBT_ID_TRANSLATED = "FBT_ID_TRANSLATED"; // chosen
    }
}
