/*
 * Declares the Nesting_Rev table layout for the generic Table base and routes saving to
 * Nesting_Rev_Factory.
 */
namespace NormeLin.Plm.Nesting_Rev
{
    public class Nesting_Rev_Table : Table<Nesting_Rev_Row>
    {

        public Nesting_Rev_Table(SP_DataTable dt) : base(dt) { }
        public Nesting_Rev_Table() : base() { }


        protected override void SetDescription()
        {

            nomTable = "Nesting_Rev";

            CreateColumn("NES_ID", "NES_ID");
            sChampId = "";

            
            this.CreateStandardColumn("NES_NUM", "NES_COD", "NES_REC_CRE", "NES_REC_MOD");

            // The key is NES_ID together with NES_REV_DEB, not NES_ID alone.
            CreateKey("NES_ID", "NES_REV_DEB");
        }


        protected override void GoFactorySave()
        {
            Nesting_Rev_Factory.Save(this);
        }


        
    }
}
