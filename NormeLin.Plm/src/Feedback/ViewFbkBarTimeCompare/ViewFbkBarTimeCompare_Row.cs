/*
 * Exposes one row of the time-comparison query as untyped object properties, each reading or
 * writing the base Row indexer with a key from iwe. The getter and setter of one property pass
 * different numbers to iwe. ROW_TYPE has only a getter, and IsTotalRow turns its value into a
 * yes-or-no test.
 */
using static lm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System.Data;
using System.Data.SqlClient;

namespace NormeLin.Plm.Feedback.ViewFbkBarTimeCompare
{
    public class ViewFbkBarTimeCompare_Row : Row
    {
        public object BAR_ID { get { return this[iwe(1649346)]; } set { this[iwe(1651394)] = value; } }

        public object TIM_TYP { get { return this[iwe(1651334)]; } set { this[iwe(1651358)] = value; } }

        public object PREV_TIM { get { return this[iwe(1651283)]; } set { this[iwe(1652743)] = value; } }

        public object REAL_TIM { get { return this[iwe(1652752)]; } set { this[iwe(1653737)] = value; } }

        public object DIFF_TIM { get { return this[iwe(1654523)]; } set { this[iwe(1688559)] = value; } }

        public object FFC_RMT1 { get { return this[iwe(1688568)]; } set { this[iwe(1688563)] = value; } }

        public object TIM_TYP_TRAD { get { return this[iwe(1688064)]; } set { this[iwe(1688093)] = value; } }

        public object ROW_TYPE { get { return this[iwe(1689066)]; } }

        public object WEEKNUMBER { get { return this[iwe(1689059)]; } set { this[iwe(1689086)] = value; } }

        public ViewFbkBarTimeCompare_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ViewFbkBarTimeCompare_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Converts ROW_TYPE with ToInt32 for each comparison and returns true only for 5 or 7; for
        /// example, 5 gives true and 6 gives false.
        /// </summary>
        public bool IsTotalRow()
        {
            return ROW_TYPE.ToInt32() == 5 || ROW_TYPE.ToInt32() == 7;
        }
        /// <summary>
        /// Assigns no column, so a new row keeps whatever values it starts with.
        /// </summary>
        public override void SetDefaultValue()
        {
            
        }
    }
}
