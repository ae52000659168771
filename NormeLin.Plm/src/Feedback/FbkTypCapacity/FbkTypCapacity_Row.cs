/*
 * Typed access to a feedback-type capacity row, keyed in practice by type, year, week, day and
 * duration columns. Every property reads and writes the underlying column by name. SetDefaultValue
 * seeds new rows after the base defaults.
 */
using System;
using System.Data;
using System.Diagnostics;





namespace NormeLin.Plm.Feedback.FbkTypCapacity
{
    [DebuggerDisplay("{this.FDB_TYP_ID}, {this.FBT_YEAR}, {this.FBT_WEEK}, {this.FBT_DAY}, {this.FBT_DUR}")]
    public class FbkTypCapacity_Row : Row {
        public object FDB_TYP_ID {
	        get { return this["FDB_TYP_ID"]; }
	        set { this["FDB_TYP_ID"] = value; }
	    }
        public object FBT_YEAR {
	        get { return this["FBT_YEAR"]; }
	        set { this["FBT_YEAR"] = value; }
	    }
        public object FBT_WEEK {
	        get { return this["FBT_WEEK"]; }
	        set { this["FBT_WEEK"] = value; }
	    }
        public object FBT_DAY {
	        get { return this["FBT_DAY"]; }
	        set { this["FBT_DAY"] = value; }
	    }
        public object FBT_DUR {
	        get { return this["FBT_DUR"]; }
	        set { this["FBT_DUR"] = value; }
	    }
        public FbkTypCapacity_Row(DataRow dtRow) : base(dtRow) {}
        public FbkTypCapacity_Row(DataTable dt) : base(dt) {}

        /// <summary>
        /// After the base defaults, a new row gets the current year, week 0, day -1 and a duration
        /// of 0. These override any base values for those columns.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this.FBT_YEAR = DateTime.Now.Year;
            this.FBT_WEEK = 0;
            this.FBT_DAY = -1;
            this.FBT_DUR = 0;
        }

    }

}
