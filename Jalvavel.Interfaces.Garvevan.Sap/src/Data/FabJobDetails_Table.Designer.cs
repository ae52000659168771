namespace Jalvavel.Interfaces.Garvevan.Sap.Data
{
    using System;
    using System.Data.Common;
    using NormeLin;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    public class FabJobDetails_Table : NormeLin.Table<FabJobDetails_Row>
    {

        public FabJobDetails_Table(NormeLin.SP_DataTable dt)
            : base(dt)
        {
        }

        public FabJobDetails_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "exo_fabjob_detail";

            this.sChampId = "";

            this.CreateColumn(new string[] {
                    "BAR_ASS_NAM",
                    "BAR_ASS_TYPE",
                    "BAR_BAR_ID",
                    "BAR_BAR_NAM",
                    "BAR_BAR_RANG",
                    "BAR_CHU",
                    "BAR_INV_ODP",
                    "BAR_ODP_NAM",
                    "BAR_ODP_QTE",
                    "BAR_PRO_NAM",
                    "BAR_WS_ID",
                    "BAR_WS_NAM",
                    "NED_ID",
                    "NED_NAM",
                    "NES_BON",
                    "NES_NOM",
                    "NST_CLEIMP"});


            this.CreateKey();
        }

        protected override void GoFactorySave()
        {
            throw new System.NotImplementedException("Il n'est pas possible de modifier une table de type vue.");
        }
    }
}
