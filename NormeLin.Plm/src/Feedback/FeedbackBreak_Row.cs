using System;
using ValvoNia.Base;

namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Class managing a Row of the collection FeedbackBreak.
	/// </summary>
	public class FeedbackBreak_Row : Row
	{
		/// <summary>
		/// The names 085's break choice binds its grid column to and titles it with (another version): the id column's name
		/// and the reason-code caption's translation key.
		/// </summary>
		public enum Property
		{
			FBR_ID,
			BreakPauseReasonCode
		}

		/// <summary>
		/// Field name of FeedbackBreak.FBR_ID.
		/// </summary>
		public object FBR_ID
		{
			// The getter and the setter each resolve their column name on their own, so both
			// lookups must name the same column.
			get { return this[lm.iwe(1366980)]; }
			set { this[lm.iwe(1367003)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackBreak.FBR_NAME.
		/// </summary>
		public object FBR_NAME
		{
			get { return this[lm.iwe(1366994)]; }
			set { this[lm.iwe(1366958)] = value; }
		}
		/// <summary>
		/// Field name of FeedbackBreak.FBR_VAL.
		/// </summary>
		public object FBR_VAL
		{
			get { return this[lm.iwe(1366951)]; }
			set { this[lm.iwe(1366962)] = value; }
		}
		/// <summary>
		/// Constructor of the a row in collection FeedbackBreak. Will be called by the method FeedbackBreak.NewRow()
		/// </summary>
		/// <param name="dtRow">Table Row</param>
		public FeedbackBreak_Row(System.Data.DataRow dtRow) : base(dtRow)
		{
		}
		/// <summary>
		/// Builds a new row for the given table; OnAddingNew uses it before defaults are applied.
		/// </summary>
		public FeedbackBreak_Row(System.Data.DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Set default value for certain columns of <see cref="System.Data.DataTable"/>.
		/// </summary>
		public override void SetDefaultValue()
		{
			// Called when a row is added, so a new row starts with the current user, the current
			// time and the values below already set.
			this[lm.iwe(1366922)] = CurrentUser.ID;
			this[lm.iwe(1366893)] = CurrentUser.ID;
			this[lm.iwe(1366888)] = DateTime.Now;
			this[lm.iwe(1366914)] = DateTime.Now;
			// DateTime.MinValue is stored as a default value rather than left null, so readers see
			// a minimum date until it is set.
			this[lm.iwe(1366943)] = DateTime.MinValue;
			this[lm.iwe(1366919)] = 1;
		}
	}
}
