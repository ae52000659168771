/*
 * Describes the PLM_TRAD_WS_ALR table to the generic Table base. SetDescription sets the table
 * name, a five-column composite key, the standard columns and a timestamp column, and
 * GoFactorySave hands saving to Trad_Ws_Alr_Factory.Save.
 */
namespace NormeLin.Plm.Trad_Ws_Alr
{
	using ValvoNia;
    using NormeLin;
    using ZalneBex.Enums;
    
	public class Trad_Ws_Alr_Table : Table<Trad_Ws_Alr_Row>
	{
		public Trad_Ws_Alr_Table(SP_DataTable dt)
            :base(dt)
		{

        }

        public Trad_Ws_Alr_Table() { }

        protected override void SetDescription()
        {
            nomTable = "PLM_TRAD_WS_ALR";
            base.CreateKey("WALR_WARN_SID", "WALR_DATA_TYPE", "WALR_DATA_ID", "WALR_SID", "WALR_NUM");
            sChampId = "";
            base.CreateStandardColumn();
            base.CreateColumn("WALR_TIMESTAMP");
        }
        
        protected override void GoFactorySave()
        {
            Trad_Ws_Alr_Factory.Save(this);
        }
        
    }
}
