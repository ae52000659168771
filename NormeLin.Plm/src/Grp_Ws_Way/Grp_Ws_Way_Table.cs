namespace NormeLin.Plm.Grp_Ws_Way
{
    /// <summary>
    /// Routing-group layout, stored under the Routing_Rev table name.
    /// </summary>
    public class Grp_Ws_Way_Table : Table<Grp_Ws_Way_Row>
    {
        /// <summary>Column names that the workstation path view reads (WS2_ID: named after itself, chosen).</summary>
        public static class Col
        {
            public const string WS_ID_COL = "WS_ID";
            public const string WS2_ID_COL = "WS2_ID";
        }
        // The columns the production pieces filter the route rows by (the route group, its sub-group and the workstation;
        // SUB_GRP_ID: named after itself, chosen).
        public const string GRP_ID = "GRP_ID";
        public const string SUB_GRP_ID = "SUB_GRP_ID";
        public const string WS_ID = "WS_ID";


        public Grp_Ws_Way_Table(SP_DataTable dt) : base(dt)
        {
            // Set again after the base constructor so no single id column is assumed.
            this.sChampId = "";
        }

        public Grp_Ws_Way_Table() : base()
        {
            this.sChampId = "";
        }

        protected override void SetDescription()
        {

            nomTable = "Routing_Rev";

            CreateColumn("ID_PRO", "ID_RESSOURCE");
            CreateStandardColumn();
            sChampId = "";
            // The "ID_RESSOURCE|RES_REV_DEB" entry is passed to CreateKey as one string, exactly
            // as written.
            CreateKey("ID_PRO", "ID_RESSOURCE|RES_REV_DEB", "ID_GRWSWAY", "RES_POSITION");
        }


        protected override void GoFactorySave()
        {
            Grp_Ws_Way_Factory.Save(this);
        }


        

    }
}
