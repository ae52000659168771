/*
 * Wraps one FeedbackEquivWorkstation record: each property reads and writes the column of the same
 * name as an untyped object, leaving casts to callers.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackEquivWorkstation
{
	public class FeedbackEquivWorkstation_Row : Row
	{

 		/// <summary>
 		/// The factory's company lookups clear ReadOnly on this column, as they also do for
 		/// FEW_STA.
 		/// </summary>
 		public object FEW_ID
		{
			get { return this["FEW_ID"]; }
			set { this["FEW_ID"] = value; }
		} 
 		/// <summary>
 		/// Those same lookups cap this column at 32 characters.
 		/// </summary>
 		public object FEW_NAM
		{
			get { return this["FEW_NAM"]; }
			set { this["FEW_NAM"] = value; }
		} 
 		public object WS_ID
		{
			get { return this["WS_ID"]; }
			set { this["WS_ID"] = value; }
		} 
 		public object FEW_LIB
		{
			get { return this["FEW_LIB"]; }
			set { this["FEW_LIB"] = value; }
		} 
 		public object FEW_CHOSEN
		{
			get { return this["FEW_CHOSEN"]; }
			set { this["FEW_CHOSEN"] = value; }
		} 
 		public object CPY_ID
		{
			get { return this["CPY_ID"]; }
			set { this["CPY_ID"] = value; }
		} 
 		public object FEW_STA
		{
			get { return this["FEW_STA"]; }
			set { this["FEW_STA"] = value; }
		} 
 		public object FEW_DATV
		{
			get { return this["FEW_DATV"]; }
			set { this["FEW_DATV"] = value; }
		}  		

        public FeedbackEquivWorkstation_Row(DataRow dtRow) : base(dtRow)
		{
        }

        public FeedbackEquivWorkstation_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Empty: no defaults are applied to new rows.
		/// </summary>
		public override void SetDefaultValue()
		{
		}

	}
}
