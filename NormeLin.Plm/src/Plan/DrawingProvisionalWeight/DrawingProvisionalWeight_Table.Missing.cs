namespace NormeLin.Plm.Plan.DrawingProvisionalWeight
{
    public partial class DrawingProvisionalWeight_Table
    {
        /// <summary>
        /// The quantity column of another version that 053's drawing screen shows in its provisional-weight grid; the table
        /// holds no quantity column: its own name (chosen).
        /// </summary>
        public const string DPR_QTY = "DPR_QTY"; // chosen
    }
}
