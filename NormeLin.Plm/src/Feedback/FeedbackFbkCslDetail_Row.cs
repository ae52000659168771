using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;


namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Class managing a Row of the collection FeedbackFbkCslDetail.
	/// </summary>
	public class FeedbackFbkCslDetail_Row : Row
	{
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFD_ID.
		/// </summary>
		public object FFD_ID
		{
			get { return this[lm.iwe(1369072)]; }
			set { this[lm.iwe(1369079)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFC_ID.
		/// </summary>
		public object FFC_ID
		{
			get { return this[lm.iwe(1369038)]; }
			set { this[lm.iwe(1369029)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.EMP_ID.
		/// </summary>
		public object EMP_ID
		{
			get { return this[lm.iwe(1369052)]; }
			set { this[lm.iwe(1369043)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.EMP_NAME.
		/// </summary>
		public object EMP_NAME
		{
			get { return this[lm.iwe(1369002)]; }
			set { this[lm.iwe(1368995)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFD_DAT_DEB.
		/// </summary>
		public object FFD_DAT_DEB
		{
			get { return this[lm.iwe(1369020)]; }
			set { this[lm.iwe(1368968)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFD_DAT_FIN.
		/// </summary>
		public object FFD_DAT_FIN
		{
			get { return this[lm.iwe(1368966)]; }
			set { this[lm.iwe(1369677)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFD_DURATION.
		/// </summary>
		public object FFD_DURATION
		{
			get { return this[lm.iwe(1369654)]; }
			set { this[lm.iwe(1369603)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackFbkCslDetail.FFD_TYP.
		/// </summary>
		public object FFD_TYP
		{
			get { return this[lm.iwe(1369616)]; }
			set { this[lm.iwe(1370600)] = value; }
		}
		/// <summary>
		/// Constructor of the a row in collection FeedbackFbkCslDetail. Will be called by the method FeedbackFbkCslDetail.NewRow()
		/// </summary>
		/// <param name="dtRow">Table Row</param>
		public FeedbackFbkCslDetail_Row(System.Data.DataRow dtRow) : base(dtRow)
		{
		}

		/// <summary>
		/// Builds a new row bound to the detail table; OnAddingNew calls this before filling in
		/// defaults.
		/// </summary>
		public FeedbackFbkCslDetail_Row(System.Data.DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Set default value for certain columns of <see cref="System.Data.DataTable"/>.
		/// </summary>
		public override void SetDefaultValue()
		{
			// The first four assignments set user IDs and timestamps to the current user and the
			// current time.
			this[lm.iwe(1370592)] = CurrentUser.ID;
			this[lm.iwe(1370565)] = CurrentUser.ID;
			this[lm.iwe(1372502)] = DateTime.Now;
			this[lm.iwe(1370560)] = DateTime.Now;
			// This assignment is made twice with the same value; the second has no further effect.
			this[lm.iwe(1370589)] = 0;
			this[lm.iwe(1370589)] = 0;
			this[lm.iwe(1371309)] = 0;
			// The employee-related text default is an empty string rather than null.
			this[lm.iwe(1372461)] = string.Empty;
			// Both dates start at DateTime.MinValue rather than null, so a consumer cannot tell an
			// unset date by checking for DBNull.
			this[lm.iwe(1371443)] = DateTime.MinValue;
			this[lm.iwe(1372454)] = DateTime.MinValue;
			this[lm.iwe(1371656)] = 0;
			// The type is stored as the enum member's name string, not its numeric value, so the
			// column has to accept text.
			this[lm.iwe(1372508)] = ProcessingCheckingProductionType.IN.ToString();
		}
	}
}
