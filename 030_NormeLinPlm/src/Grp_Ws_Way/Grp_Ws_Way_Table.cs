namespace NormeLin.Plm.Grp_Ws_Way
{
    /// <summary>
    /// Routing-group layout, stored under the Routing_Rev table name.
    /// </summary>
    public class Grp_Ws_Way_Table : Table<Grp_Ws_Way_Row>
    {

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
