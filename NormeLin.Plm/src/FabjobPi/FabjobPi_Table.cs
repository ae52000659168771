/*
 * Maps the FABJOB_PI table onto typed rows. SetDescription declares eleven data columns and four
 * standard columns, and makes FJP_ID both the id field and the key. GoFactorySave hands the table
 * to FabjobPi_Factory.Save.
 */
using cg = NormeLin.Plm.FabjobPi.FabjobPi_Table.Description;

namespace NormeLin.Plm.FabjobPi
{
    public partial class FabjobPi_Table : Table<FabjobPi_Row>
    {
        /// <summary>
        /// This constructor wraps an already loaded SP_DataTable, while the parameterless one
        /// leaves setup to the base Table.
        /// </summary>
        public FabjobPi_Table(SP_DataTable dt) : base(dt)
        {
        }
        public FabjobPi_Table()
        {
        }



        protected override void SetDescription()
        {
            nomTable = "FABJOB_PI";

            CreateColumn(cg.Fields.FJP_ID, cg.Fields.BNM_ID, cg.Fields.WS_ID, cg.Fields.TCL_ID, cg.Fields.PTH_ID, cg.Fields.PDW_ID, cg.Fields.PIL_ID, cg.Fields.PDE_ID,
                cg.Fields.PWW_ID, cg.Fields.PWP_ID, cg.Fields.PTA_ID);

            CreateStandardColumn(cg.Fields.DATC, cg.Fields.DATM, cg.Fields.USR_IDC, cg.Fields.USR_IDM);

            sChampId = cg.Fields.FJP_ID;

            CreateKey(cg.Fields.FJP_ID);

        }

        protected override void GoFactorySave()
        {
            FabjobPi_Factory.Save(this);
        }
    }
}
