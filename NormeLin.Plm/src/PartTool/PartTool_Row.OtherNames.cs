namespace NormeLin.Plm.PartTool
{
    /// <summary>
    /// The column names under which 141's part tool grid (another version) binds and reads part-tool rows. Where this
    /// version's row holds the field, the name is its column; the others are columns this version's rows do not carry
    /// (the grid's columns for them stay empty).
    /// </summary>
    public partial class PartTool_Row
    {
        public const string cFLD_TOL_ID = "TOL_ID";
        // The tool quantity of the part.
        public const string cFLD_TOL_QTE = "PTO_QTY";
        // The revision that another version's multi-part editor (053) gives a new part tool: the row's PTO_REV (PartTool_Factory sets it from the project's revision count).
        public const string COM_NB_REV = "PTO_REV";
        // The use kind (machined, not machined, subcontracted) whose change recomputes the part's tool lists.
        public const string cFLD_TOL_USI = "PTO_USI";
        // The tool's time on the part.
        public const string cFLD_TOL_CYCLE_TIME = "PTO_TIM";
        // The machine; a header key only (the grid's machine column binds Machine_Row's name).
        public const string cFLD_MAC_ID = "MAC_ID";
        // chosen: the setup and run minutes (and their displayed forms) and the calculation name of the other version
        public const string cFLD_TOL_SETUP_MIN = "TOL_SETUP_MIN";
        public const string cFLD_TOL_SETUP_MIN_DISPLAY = "TOL_SETUP_MIN_DISPLAY";
        public const string cFLD_TOL_RUN_MIN = "TOL_RUN_MIN";
        public const string cFLD_TOL_RUN_MIN_DISPLAY = "TOL_RUN_MIN_DISPLAY";
        public const string cFLD_TOL_CAL_NAME = "TOL_CAL_NAME";
    }
}
