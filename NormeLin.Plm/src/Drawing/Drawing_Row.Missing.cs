namespace NormeLin.Plm.Drawing
{
    public partial class Drawing_Row
    {
        /// <summary>
        /// The production-scheduling column of another version whose change 053's drawing screen watches before a save
        /// (FormDrawingManager.BeforeSave); the row holds no column of that name: its own name (chosen).
        /// </summary>
        public const string DWG_PRODUCTION_SCHEDULING = "DWG_PRODUCTION_SCHEDULING"; // chosen
    }
}
