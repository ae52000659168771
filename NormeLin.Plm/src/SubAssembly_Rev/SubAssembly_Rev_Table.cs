/*
 * Maps LS_PREASS_REV with SPID as its id field. The key includes PREASS_REV_DEB, so each
 * sub-assembly line holds one row per revision start, and saving goes through the factory's shared
 * adapter.
 */
namespace NormeLin.Plm.SubAssembly_Rev
{
	public class SubAssembly_Rev_Table : Table<SubAssembly_Rev_Row>
    {
        public SubAssembly_Rev_Table(SP_DataTable dt) : base(dt) { }
        public SubAssembly_Rev_Table() {}
        protected override void SetDescription()
        {
            nomTable = "LS_PREASS_REV";
            sChampId = "SPID";
            CreateKey("PREASS_ID", "PCE_ID", "PREASS_REV_DEB");
            CreateColumn("PREASS_QTE_BASE", "COM_NB_REV");
            CreateStandardColumn("PREASS_DIV_NUM", "PREASS_NUM", "PREASS_INFO", "PREASS_CMT");
        }

        protected override void GoFactorySave()
        {
            SubAssembly_Rev_Factory.Save(this);
        }
    } // endclass
} // end namespace
