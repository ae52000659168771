/*
 * Declares the FeedbackEquivWorkstation layout for the generic Table base, keyed on FEW_ID.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivWorkstation
{
	public class FeedbackEquivWorkstation_Table : Table<FeedbackEquivWorkstation_Row>
	{

		public FeedbackEquivWorkstation_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public FeedbackEquivWorkstation_Table()
			: base()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "FeedbackEquivWorkstation";

            CreateKey("FEW_ID");
			CreateStandardColumn("CPY_ID", "FEW_STA", "FEW_NAM");
			// WS_ID_SCHEMA is declared here but has no typed property on
			// FeedbackEquivWorkstation_Row.
			CreateColumn("FEW_CHOSEN", "WS_ID", "WS_ID_SCHEMA", "FEW_LIB", "FEW_DATV");

            sChampId = "FEW_ID";
        }

		protected override void GoFactorySave() 
		{
			// The factory uses the adapter assigned by its most recent Get call.
			FeedbackEquivWorkstation_Factory.Save(this); 
		}
	}
}
