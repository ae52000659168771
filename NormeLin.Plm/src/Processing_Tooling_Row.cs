/*
 * Row wrapper for processing tooling data, where each property reads and writes one column by name
 * and PCT_ACT_BOO is read only when that column exists. A third constructor builds a row for
 * another processing from an existing tooling row. SetDefaultValue gives new rows order 0 and
 * quantity 1.
 */
using NormeLin;
using System;
using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm
{
    namespace Production
    {
        [DebuggerDisplay("PCS_ID={this.PCS_ID}, TOL_ID={this.TOL_ID}")]
        public class Processing_Tooling_Row : Row
        {
            // The column names ProductionEntity_Part (another version) reads tooling rows by: the processing id it
            // filters on is this row's PCS_ID; PTL_ID (the part tool) is named after itself (chosen).
            public static class NameTable
            {
                /// <summary>
                /// The constant named PCE_ID holds the column name PCS_ID.
                /// </summary>
                public const string PCE_ID = "PCS_ID";
                public const string PCT_ACT = "PCT_ACT";
                public const string PTL_ID = "PTL_ID";
            }
            public object PCS_ID { get { return this["PCS_ID"]; } set { this["PCS_ID"] = value;  } }
            public object TOL_ID { get { return this["TOL_ID"]; } set { this["TOL_ID"] = value;  } }
            public object PCT_TIM { get { return this["PCT_TIM"]; } set { this["PCT_TIM"] = value;  } }
            // The calculated and real minutes columns ProductionEntity (another version) resets; named after themselves (chosen).
            public object PCT_TMP_MIN_CAL { get { return this["PCT_TMP_MIN_CAL"]; } set { this["PCT_TMP_MIN_CAL"] = value; } }
            public object PCT_TMP_MIN_REA { get { return this["PCT_TMP_MIN_REA"]; } set { this["PCT_TMP_MIN_REA"] = value; } }
            public object PCT_ACT { get { return this["PCT_ACT"]; } set { this["PCT_ACT"] = value;  } }
            public object PCT_QTY { get { return this["PCT_QTY"]; } set { this["PCT_QTY"] = value;  } }
            /// <summary>
            /// Read-only. It returns DBNull.Value when the row has no PCT_ACT_BOO column, so
            /// callers must handle DBNull as well as the column's own values.
            /// </summary>
            public object PCT_ACT_BOO
            {
            	get
            	{
            		if(ContainProperty(@"PCT_ACT_BOO"))
            			return this[@"PCT_ACT_BOO"];
            		else
						return System.DBNull.Value;
            	}
            }

            public Processing_Tooling_Row(DataRow dtRow) : base(dtRow)
            {
            }

            //Constructeur se basant sur un DataTable.
            public Processing_Tooling_Row(DataTable dt) : base(dt)
			{
			}
            
            /// <summary>
            /// Builds a row on dt that takes PCS_ID from processingRow, and PCT_ACT, PCT_TIM,
            /// TOL_ID and PCT_QTY from toolingRow. PCT_ORD and both minute columns are not copied.
            /// </summary>
            public Processing_Tooling_Row(DataTable dt,
                Processing_Row processingRow, Processing_Tooling_Row toolingRow) : base(dt)
            {
                this.PCS_ID = processingRow.PCS_ID;
                this.PCT_ACT = toolingRow.PCT_ACT;
                this.PCT_TIM = toolingRow.PCT_TIM;
                this.TOL_ID = toolingRow.TOL_ID;
                this.PCT_QTY = toolingRow.PCT_QTY;
            }

            /// <summary>
            /// A new tooling row starts with order 0 and quantity 1, so a row whose quantity is
            /// never set counts as one tool.
            /// </summary>
            public override void SetDefaultValue()
            {
                this["PCT_ORD"] = 0;
                this["PCT_QTY"] = 1;
            }

        }
    }
}
