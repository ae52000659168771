/*
 * Wraps one data row of feedback alarm console data and gives access to its columns by property
 * name. Each writable property reads and writes the column of the same name through the base Row
 * indexer. Three read-only properties expose columns that only some rows carry. Three checks
 * classify the row by comparing FAC_I_TYP with members of Globals.FC_TYPE.
 */
using System;
using NormeLin;
using NormeLin.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.FeedbackAlrCsl
{
    public class FeedbackAlrCsl_Row : Row
    {
        #region Fields

        /// <summary>
        /// Each get/set pair forwards to this["&lt;column&gt;"] with a literal column name that
        /// matches the property name exactly, so renaming a column means changing the string in
        /// both accessors.
        /// </summary>
        public object FAC_ID
        {
            get
            {
                return this["FAC_ID"];
            }
            set
            {
                this["FAC_ID"] = value;
            }
        }

        public object WS_ID
        {
            get
            {
                return this["WS_ID"];
            }
            set
            {
                this["WS_ID"] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }
            set
            {
                this["CPY_ID"] = value;
            }
        }

        public object FAC_I_TYP
        {
            get
            {
                return this["FAC_I_TYP"];
            }
            set
            {
                this["FAC_I_TYP"] = value;
            }
        }

        public object FAC_DAT_DEB
        {
            get
            {
                return this["FAC_DAT_DEB"];
            }
            set
            {
                this["FAC_DAT_DEB"] = value;
            }
        }

        public object FAC_DAT_FIN
        {
            get
            {
                return this["FAC_DAT_FIN"];
            }
            set
            {
                this["FAC_DAT_FIN"] = value;
            }
        }
        public object FAC_DURATION
        {
            get
            {
                return this["FAC_DURATION"];
            }
            set
            {
                this["FAC_DURATION"] = value;
            }
        }

        public object FAC_DAT
        {
            get
            {
                return this["FAC_DAT"];
            }
            set
            {
                this["FAC_DAT"] = value;
            }
        }

        public object FAC_TIM
        {
            get
            {
                return this["FAC_TIM"];
            }
            set
            {
                this["FAC_TIM"] = value;
            }
        }

        public object FAC_OPE
        {
            get
            {
                return this["FAC_OPE"];
            }
            set
            {
                this["FAC_OPE"] = value;
            }
        }

        public object FAC_TYP
        {
            get
            {
                return this["FAC_TYP"];
            }
            set
            {
                this["FAC_TYP"] = value;
            }
        }

        public object FAC_AL1
        {
            get
            {
                return this["FAC_AL1"];
            }
            set
            {
                this["FAC_AL1"] = value;
            }
        }

        public object FAC_AL2
        {
            get
            {
                return this["FAC_AL2"];
            }
            set
            {
                this["FAC_AL2"] = value;
            }
        }

        public object FAC_DATD
        {
            get
            {
                return this["FAC_DATD"];
            }
            set
            {
                this["FAC_DATD"] = value;
            }
        }

        public object FAC_TIMD
        {
            get
            {
                return this["FAC_TIMD"];
            }
            set
            {
                this["FAC_TIMD"] = value;
            }
        }

        public object FAC_RMT1
        {
            get
            {
                return this["FAC_RMT1"];
            }
            set
            {
                this["FAC_RMT1"] = value;
            }
        }

        public object FAC_CNC
        {
            get
            {
                return this["FAC_CNC"];
            }
            set
            {
                this["FAC_CNC"] = value;
            }
        }

        /// <summary>
        /// DESCRIPTION, WS_NAM and IS_DFT_DES have no setter and take their column names from
        /// Tbl_FEEDBACK_MSG; when ContainProperty reports that the column is absent, they return
        /// DBNull.Value instead of indexing a column that is not there.
        /// </summary>
        public object DESCRIPTION
        {
            get
            {
                if (this.ContainProperty(Tbl_FEEDBACK_MSG.DESCRIPTION) == true)
                    return this[Tbl_FEEDBACK_MSG.DESCRIPTION];
                return DBNull.Value;
            }
        }

        public object WS_NAM
        {
            get
            {
                if (this.ContainProperty(Tbl_FEEDBACK_MSG.WS_NAM) == true)
                    return this[Tbl_FEEDBACK_MSG.WS_NAM];
                return DBNull.Value;
            }
        }

        public object IS_DFT_DES
        {
            get
            {
                if (this.ContainProperty(Tbl_FEEDBACK_MSG.IS_DFT_DES) == true)
                    return this[Tbl_FEEDBACK_MSG.IS_DFT_DES];
                return DBNull.Value;
            }
        }
        #endregion

        #region Builders

        /// <summary>
        /// Both constructors only pass their argument on to the Row base: this one wraps an
        /// existing DataRow, and the next one takes a DataTable.
        /// </summary>
        public FeedbackAlrCsl_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public FeedbackAlrCsl_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion

        /// <summary>
        /// FAC_I_TYP is converted with ToInt32 given -1 and then compared with the ALARM value;
        /// IsMessage and IsInformation do the same with MESSAGE and INFORMATION, so a row whose
        /// converted type equals none of them returns false from all three.
        /// </summary>
        public bool IsAlarm()
        {
            return FAC_I_TYP.ToInt32(-1) == (int)Globals.FC_TYPE.ALARM;
        }

        public bool IsMessage()
        {
            return FAC_I_TYP.ToInt32(-1) == (int)Globals.FC_TYPE.MESSAGE;
        }

        public bool IsInformation()
        {
            return FAC_I_TYP.ToInt32(-1) == (int)Globals.FC_TYPE.INFORMATION;
        }

        /// <summary>
        /// The override is empty, so creating this row assigns no default column values here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
