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
    }
}
