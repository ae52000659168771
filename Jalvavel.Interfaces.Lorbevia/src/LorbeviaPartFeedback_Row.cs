/*
 * Gives typed access to a single LorbeviaPartFeedback row. Each property reads and writes the
 * column of the same name in the row it wraps, using the ValvoNia conversion extensions.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;

namespace Jalvavel.Interfaces.Lorbevia
{
    [System.Diagnostics.DebuggerDisplay("spBarId={this.spBarId}, soLineId={this.soLineId}, sequence={this.sequence}, part={this.part}")]
	public class LorbeviaPartFeedback_Row : Row
	{
		public LorbeviaPartFeedback_Row(DataRow dtRow) : base(dtRow) {	}

		public LorbeviaPartFeedback_Row(DataTable dt) : base(dt) {	}

        /// <summary>
        /// A new row starts with reject set to false.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.reject = false;
        }

        public string spBarId
        {
            get { return this["spBarId"].ToStringValue(); }
            set { this["spBarId"] = value; }
        }

        public long soLineId
        {
            get { return this["soLineId"].ToInt64(0); }
            set { this["soLineId"] = value; }
        }

        public long batch
        {
            get { return this["batch"].ToInt64(0); }
            set { this["batch"] = value; }
        }

        public int sequence
        {
            get { return this["sequence"].ToInt32(0); }
            set { this["sequence"] = value; }
        }

        public string part
        {
            get { return this["part"].ToStringValue(); }
            set { this["part"] = value; }
        }

        public Boolean reject
        {
            get { return this["reject"].ToBoolean(false); }
            set { this["reject"] = value; }
        }

        public DateTime endDate
        {
            get { return this["endDate"].ToDateTime(true); }
            set { this["endDate"] = value; }
        }

        public TimeSpan endTime
        {
            // A null or DBNull value gives TimeSpan.Zero. Anything else is parsed from its string
            // form, so "08:30:00" becomes 8 hours 30 minutes; text that TimeSpan.Parse rejects
            // throws.
            get { return this["endTime"].IsNullOrDbNull() ? TimeSpan.Zero : TimeSpan.Parse(this["endTime"].ToStringValue()); }
            set { this["endTime"] = value; }
        }
    }
}
