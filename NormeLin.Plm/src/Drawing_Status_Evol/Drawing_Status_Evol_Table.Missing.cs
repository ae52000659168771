namespace NormeLin.Plm.Drawing_Status_Evol
{
    /// <summary>
    /// Column names of another version that 053's drawing screen reads on the status history (FormDrawingManager's status
    /// grid); the table holds no column under these names: each is its column's own name (chosen).
    /// </summary>
    public partial class Drawing_Status_Evol_Table
    {
        public const string cln_STA_ENT = "STA_ENT"; // chosen
        public const string rowSTA_NAM = "STA_NAM"; // chosen
        // The file-name column that 093's web API (SetPrjStatus) makes nullable before its save: another version's; this
        // table holds none and its name did not come, so reading it throws.
        public static string FIELD_FILE_NAM => throw new System.NotSupportedException("The drawing status history column FIELD_FILE_NAM: its name did not come with the commit");
    }
}
