/*
 * Describes the NESTBAR_PB_SUIVI layout to the Table base (its table name, five columns and one
 * key on BAR_ID) and sends saves to NestBar_Pb_Suivi_Factory.
 */
using lmcl = System.Collections;
using lmdat = NormeLin;

namespace NormeLin.Plm.NestBar_Pb_Suivi
{
    public class NestBar_Pb_Suivi_Table : Table<NestBar_Pb_Suivi_Row>
    {
        public const string Name = "NESTBAR_PB_SUIVI";

        public const string BAR_ID = "BAR_ID";
        public const string BPS_TYP = "BPS_TYP";
        public const string BPS_CTRL = "BPS_CTRL";
        public const string BPS_DAT = "BPS_DAT";
        public const string USR_ID = "USR_ID";
        public const string FK_NESTBAR_PB_SUIVI_IT_NESTBAR = "FK_NESTBAR_PB_SUIVI_IT_NESTBAR";

        public NestBar_Pb_Suivi_Table(SP_DataTable dt)
            : base(dt)
        { }

        public NestBar_Pb_Suivi_Table()
        { }

        protected override void SetDescription()
        {
            nomTable = "NESTBAR_PB_SUIVI";

            // Left empty, so no identifier column is declared; the only key is the one on BAR_ID
            // below.
            sChampId = "";

            CreateColumn(BAR_ID, BPS_TYP, BPS_CTRL, BPS_DAT, USR_ID);
            CreateKey(FK_NESTBAR_PB_SUIVI_IT_NESTBAR, BAR_ID);
            CreateStandardColumn();

        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter, so this table should come from the
            // factory's most recent load.
            NestBar_Pb_Suivi_Factory.Save(this);
        }


    }

}
