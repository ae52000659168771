/*
 * Describes the FeedbackEquivProject table layout for the generic Table base, with FEP_ID as both
 * key and id field, and hands saving to FeedbackEquivProject_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivProject
{
	public class FeedbackEquivProject_Table : Table<FeedbackEquivProject_Row>
	{

		public FeedbackEquivProject_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		public FeedbackEquivProject_Table()
			: base()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "FeedbackEquivProject";

			sChampId = "FEP_ID";
			CreateKey("FEP_ID");
			CreateStandardColumn("CPY_ID", "FEP_STA", "FEP_NAM");
			// Extra columns beyond the standard company, status and name set.
			CreateColumn("FEP_CHOSEN", "PRJ_ID", "FEP_COD", "FEP_LIB", "FEP_DATV");
		}

		protected override void GoFactorySave() 
		{
			FeedbackEquivProject_Factory.Save(this); 
		}
	}
}
