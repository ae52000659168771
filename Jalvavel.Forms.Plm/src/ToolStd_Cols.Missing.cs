namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Column names of another version's standard-tool table that the standard-tools screen (FormToolStdManager) names; no part
    /// holds the class. Only the members the screen names. 030's ToolStd_Table holds the designation (TOS_DES); it holds none of
    /// the others, which are their own names (chosen): the grid's columns bound to them show nothing.
    /// </summary>
    internal static class ToolStd_Cols
    {
        /// <summary>The designation: the standard-tool table's own designation column.</summary>
        public const string DESIGNATION = "TOS_DES";
        public const string Id = "Id"; // chosen
        public const string Reference = "Reference"; // chosen
        public const string Table = "Table"; // chosen
        public const string Drawing = "Drawing"; // chosen
        public const string File = "File"; // chosen
        public const string KEYS = "KEYS"; // chosen
        public const string KEYP = "KEYP"; // chosen
        public const string KEYE = "KEYE"; // chosen
        public const string PartTooling = "PartTooling"; // chosen
        public const string CycleTime = "CycleTime"; // chosen
    }
}
