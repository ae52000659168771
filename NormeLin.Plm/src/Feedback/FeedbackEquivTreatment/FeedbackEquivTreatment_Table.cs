/*
 * Declares the FeedbackEquivTreatment layout for the generic Table base, keyed on FET_ID.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivTreatment
{
	public class FeedbackEquivTreatment_Table : Table<FeedbackEquivTreatment_Row>
	{

		public FeedbackEquivTreatment_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public FeedbackEquivTreatment_Table()
			: base()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "FeedbackEquivTreatment";

			sChampId = "FET_ID";
			CreateKey("FET_ID");
			CreateStandardColumn("CPY_ID", "FET_STA", "FET_NAM");
			CreateColumn("FET_CHOSEN", "TRT_ID", "FET_LIB", "FET_DATV");
		}

		protected override void GoFactorySave() 
		{
			// The factory saves through its single static adapter, which is whichever one the last
			// Get call assigned.
			FeedbackEquivTreatment_Factory.Save(this); 
		}
	}
}
