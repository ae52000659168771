namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The field names of the engine's sheet records that this version's stock manager reads and writes and holds no piece
    /// of. Where the 4.0.2 wrapper (135) names the same field it is its name (_QUANTITY, _LENGTH, _WIDTH, _SHEET_TYPE, _TYPE);
    /// the others are chosen.
    /// </summary>
    public partial class SolrozoCamStockManager
    {
        private const string SHEET_THICK_TABLE = "_THICKNESS";
        private const string SHEET_TYPE_TABLE = "_SHEET_TYPE";
        private const string OFFCUT_TYPE_TABLE = "_TYPE";
        private const string QUANTITY_TABLE = "_QUANTITY";
        private const string COMMAND_TABLE = "_COMMAND";
        private const string FULL_LENGTH_TABLE = "_LENGTH";
        private const string FULL_WIDTH_TABLE = "_WIDTH";
        private const string LASTUSECOMMAND_TABLE = "_LAST_USE_COMMAND";
    }
}
