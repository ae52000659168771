/*
 * Wraps a phase feedback type row and exposes it through IRowForFeedbackType. ID and TIM read and
 * write columns, while DAT throws InvalidOperationException on both get and set, so the row
 * carries a time but no date.
 */
using ValvoNia.Base.Data;
using NormeLin.Base.Project_Fbk_Typ;
using System;
using System.Data;

namespace NormeLin.Plm.Phase_Fbk_Typ
{
    public class Phase_Fbk_Typ_Row
        : Row, IRowForFeedbackType
    {
        public object FAS_ID
        {
            get { return this[lm.iwe(1172447)]; }
            set { this[lm.iwe(1172438)] = value; }
        }

        public object FDB_TYP_ID
        {
            get { return this[lm.iwe(1172325)]; }
            set { this[lm.iwe(1172336)] = value; }
        }
        public object PFB_DUR
        {
            get { return this[lm.iwe(1172299)]; }
            set { this[lm.iwe(1172260)] = value; }
        }

        /// <summary>
        /// Returns DBNull.Value when ContainProperty reports the column missing, so COM_ID and
        /// COM_NAM can also be read on rows from queries that do not return those columns.
        /// </summary>
        public object COM_ID
        {
            get
            {
                if (ContainProperty(lm.iwe(1172219)))
                {
                    return this[lm.iwe(1172219)];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }
        public object COM_NAM
        {
            get
            {
                if (ContainProperty(lm.iwe(1172169)))
                {
                    return this[lm.iwe(1172169)];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }
        public Phase_Fbk_Typ_Row(DataRow dtRow)
            : base(dtRow)
        { }
        public Phase_Fbk_Typ_Row(DataTable dt)
            : base(dt)
        { }

        /// <summary>
        /// The base defaults are applied first and one column is then overwritten with 0d, a double
        /// zero rather than an int.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this[lm.iwe(1172183)] = 0d;
        }

        #region IRowForFeedbackType Members

        public object ID
        {
            get { return this[lm.iwe(1172106)]; }
            set { this[lm.iwe(1172097)] = value; }
        }

        public object DAT
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public object TIM
        {
            get { return this[lm.iwe(1172120)]; }
            set { this[lm.iwe(1172850)] = value; }
        }

        #endregion
    }
}
