using ValvoNia.Base;

namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Class managing the collection of FeedbackFbkCslDetail.
	/// </summary>
	public class FeedbackFbkCslDetail_Table : Table<FeedbackFbkCslDetail_Row>
	{
		#region Constants
		/// <summary>
		/// Name of the DataTable. Name used in the base. (inherited)
		/// </summary>
		public new const string TABLE_NAME = "FEEDBACK_FBK_CSL_DET";
		/// <summary>
		/// Field name of unique ID. DataTable primary key. (inherited)
		/// </summary>
		public new const string TABLE_ID = "FFD_ID";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string FFC_ID = "FFC_ID";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string EMP_ID = "EMP_ID";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string EMP_NAME = "EMP_NAME";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string FFD_DAT_DEB = "FFD_DAT_DEB";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string FFD_DAT_FIN = "FFD_DAT_FIN";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string FFD_DURATION = "FFD_DURATION";
		/// <summary>
		/// Name of table's fields. Field name used in the base.
		/// </summary>

		public const string FFD_TYP = "FFD_TYP";
		#endregion
		/// <summary>
		/// Constructor with DataTable to enclose. Always add this constructor to public partial class <see cref="SP_DataTable"/>.
		/// </summary>
		/// <param name="dt">Name of the DataTable</param>
		public FeedbackFbkCslDetail_Table(SP_DataTable dt) : base(dt) { }
		/// <summary>
		/// Constructor for a new DataTable. Always add this constructor to public partial class.
		/// </summary>
		public FeedbackFbkCslDetail_Table() : base() { }
		/// <summary>
		/// Builds the column layout of the detail table, in the same pattern as the break table.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = lm.iwe(1366885);
			sChampId = lm.iwe(1366557);

			// Seven business columns are registered in this order; the key and standard columns
			// are added after them.
			CreateColumn(new[] { lm.iwe(1366858), lm.iwe(1366849), lm.iwe(1366872), lm.iwe(1366871), lm.iwe(1366661), lm.iwe(1366536), lm.iwe(1366533) });

			CreateKey();

			CreateAllStandardColumn();
		}
		protected override void GoFactorySave()
		{
			FeedbackFbkCslDetail_Factory.Save(this);
		}
		/// <summary>
		/// Defaults are applied before the base event and before NewRow, so the row is complete
		/// when it is registered.
		/// </summary>
		protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
		{
			FeedbackFbkCslDetail_Row lro = new FeedbackFbkCslDetail_Row(GetTable());
			e.NewObject = lro;
			lro.SetDefaultValue();
			base.OnAddingNew(e);
			NewRow(lro, false);
		}
	}
}
