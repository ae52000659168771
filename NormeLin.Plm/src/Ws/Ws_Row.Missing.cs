namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Another version's tool column of a workstation, which 145's shipping repository matches an employee's
    /// workstation right on; this version's table holds no such column: DBNull where the row has none.
    /// </summary>
    public partial class Ws_Row
    {
        public object TOO_ID { get { return ContainProperty(nameof(TOO_ID)) ? this[nameof(TOO_ID)] : System.DBNull.Value; } }

        // Another version's columns of a subcontracted work step that 082's ExportSubConToProduction names its Excel columns
        // after (the linked steps, their root identifier and the associated step); this version's table holds none: DBNull.
        public object WS_LIA { get { return ContainProperty(nameof(WS_LIA)) ? this[nameof(WS_LIA)] : System.DBNull.Value; } }
        public object WS_IDENTIFIER_RACINE { get { return ContainProperty(nameof(WS_IDENTIFIER_RACINE)) ? this[nameof(WS_IDENTIFIER_RACINE)] : System.DBNull.Value; } }
        public object WS_ASSOCIATED_WS_ID { get { return ContainProperty(nameof(WS_ASSOCIATED_WS_ID)) ? this[nameof(WS_ASSOCIATED_WS_ID)] : System.DBNull.Value; } }

        // Another version's column names that 053's fabjob and project workstation loaders (Plan.cs) read by nameof; no query of this
        // tree gives them.
        public object ws_id { get { throw new System.NotImplementedException("Ws_Row.ws_id: another version's column; no query of this tree gives it"); } }
        public object ws_nm { get { throw new System.NotImplementedException("Ws_Row.ws_nm: another version's column; no query of this tree gives it"); } }

        // Another version's workflow column that 053's send-to-production screen matches a part's 3D robot against (chosen
        //: the column of its own name, read as WS_ID is).
        public object WKF_ID { get { return this["WKF_ID"]; } }
    }
}
