/*
 * Typed table for Processing_Monitor_Man_Infos rows. SetDescription names the table, makes PMM_ID
 * the id field, declares four columns, sets a composite key of PMI_NAM and PMI_ASM, and marks
 * PMM_ID and PMM_NAM as standard columns. GoFactorySave hands the table to the factory's Save.
 */
using ValvoNia.Base;
using ValvoNia.Cn;
using System.Data.Common;
using ValvoNia.Base.Data;
using System.Resources;


namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos
{
    public class Processing_Monitor_Man_Infos_Table : Table<Processing_Monitor_Man_Infos_Row>
    {
		#region Constructor

		//Initialisations
		public Processing_Monitor_Man_Infos_Table(SP_DataTable dt): base(dt) { }
		
		public Processing_Monitor_Man_Infos_Table(): base() {}
        
        #endregion

        protected override void SetDescription()
        {
            nomTable = "Processing_Monitor_Man_Infos";
            // sChampId has to be set first because the column list below reads it.
            sChampId = "PMM_ID";

            CreateColumn(new string[] { sChampId, "PMI_NAM", "PMI_ASM", "PMI_ORD" });
            CreateKey(new string[] { "PMI_NAM", "PMI_ASM" });
            CreateStandardColumn(new string[] { "PMM_ID", "PMM_NAM" });
        }

        protected override void GoFactorySave()
        {
            Processing_Monitor_Man_Infos_Factory.Save(this);
        }
    }
}
