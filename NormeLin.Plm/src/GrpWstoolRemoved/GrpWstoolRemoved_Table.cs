/*
 * Describes GRP_WSTOOLS_REMOVED to the generic Table base, keyed on CPY_ID, GRP_ID and WS_ID, and
 * routes saving to GrpWstoolRemoved_Factory.Save.
 */
using System.Data.Common;

namespace NormeLin.Plm.GrpWstoolRemoved
{
    public class GrpWstoolRemoved_Table : Table<GrpWstoolRemoved_Row>
    {
        public GrpWstoolRemoved_Table(SP_DataTable dt) : base(dt) { }

        public GrpWstoolRemoved_Table() : base() { }

        protected override void SetDescription()
        {
            this.nomTable = "GRP_WSTOOLS_REMOVED";
            this.sChampId = "";
            base.CreateColumn();
            // A row is unique only by the three columns together. The same group and workstation
            // can appear once per company.
            base.CreateKey("CPY_ID", "GRP_ID", "WS_ID");
            base.CreateStandardColumn("GRP_ID", "CPY_ID", "WS_ID", "TOL_ID");
        }

        protected override void GoFactorySave()
        {
            GrpWstoolRemoved_Factory.Save(this);
        }
    }
}
