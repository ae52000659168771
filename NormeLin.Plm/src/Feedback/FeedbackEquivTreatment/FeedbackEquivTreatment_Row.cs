/*
 * Wraps one FeedbackEquivTreatment record: each property reads and writes the column of the same
 * name as an untyped object, so callers cast values themselves.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackEquivTreatment
{
	public class FeedbackEquivTreatment_Row : Row
	{

 		public object FET_ID
		{
			get { return this["FET_ID"]; }
			set { this["FET_ID"] = value; }
		} 
 		/// <summary>
 		/// The factory's company lookups cap this column at 32 characters.
 		/// </summary>
 		public object FET_NAM
		{
			get { return this["FET_NAM"]; }
			set { this["FET_NAM"] = value; }
		} 
 		/// <summary>
 		/// Company lookups keep rows with status below 3, and the validated lookup keeps only
 		/// status 0.
 		/// </summary>
 		public object FET_STA
		{
			get { return this["FET_STA"]; }
			set { this["FET_STA"] = value; }
		} 
 		public object FET_LIB
		{
			get { return this["FET_LIB"]; }
			set { this["FET_LIB"] = value; }
		} 
 		public object FET_CHOSEN
		{
			get { return this["FET_CHOSEN"]; }
			set { this["FET_CHOSEN"] = value; }
		} 
 		public object CPY_ID
		{
			get { return this["CPY_ID"]; }
			set { this["CPY_ID"] = value; }
		} 
 		public object TRT_ID
		{
			get { return this["TRT_ID"]; }
			set { this["TRT_ID"] = value; }
		} 
 		public object FET_DATV
		{
			get { return this["FET_DATV"]; }
			set { this["FET_DATV"] = value; }
		}  		

        public FeedbackEquivTreatment_Row(DataRow dtRow) : base(dtRow)
		{
        }

        public FeedbackEquivTreatment_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Left empty, so no column values are preset on new rows.
		/// </summary>
		public override void SetDefaultValue()
		{
		}

	}
}
