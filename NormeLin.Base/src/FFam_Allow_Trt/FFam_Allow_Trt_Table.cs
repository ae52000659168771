/*
 * Describes the FFam_Allow_Trt table to the Table base class. It has a composite key of FAM_ID and
 * TRT_ID, no single id field, and the standard user and date columns. Saving goes through
 * FFam_Allow_Trt_Factory.
 */
namespace NormeLin.Base.FFam_Allow_Trt
{
    public class FFam_Allow_Trt_Table : Table<FFam_Allow_Trt_Row>
    {
        public FFam_Allow_Trt_Table(SP_DataTable dt) : base(dt){}
        public FFam_Allow_Trt_Table(){}

        protected override void SetDescription()
		{
			nomTable =  "FFam_Allow_Trt";
			
			sChampId = "";

			CreateColumn( );
			// The link is identified by both columns together, so the same pair cannot appear
			// twice.
			CreateKey(new string[]{"FAM_ID","TRT_ID"});
			CreateStandardColumn(new string[]{"UsrCre","UsrMod","DatCre","DatMod"});
		}

        protected override void GoFactorySave()
		{
			// Uses the factory's shared adapter, so this table should have been loaded through
			// that factory.
			FFam_Allow_Trt_Factory.Save(this);
		}
    }
}
