namespace ElnoRa.Data
{
    public static partial class SP_DataGridViewColumn
    {
        /// <summary>
        /// The table name under which 053's welder-approvals screen adds its text columns (another version's member). The
        /// header text is looked up for this table and the column, then set by the screen itself. Chosen value.
        /// </summary>
        public const string STRINGS_FWNAME = "Strings";
    }
}
