/*
 * Typed view of one Schedule data row: each property reads or writes the column of the same name
 * through the base indexer and returns untyped object values, so callers must cast or convert
 * them.
 */
using System.Data;

namespace NormeLin.Plm.WorkResource.Schedule
{
    public class Schedule_Row : Row
    {
        #region Contructor

        public Schedule_Row(DataRow dtRow) : base(dtRow) { }
        public Schedule_Row(DataTable dt) : base(dt) { }

        #endregion

        #region Properties
        public object SCD_ID
        {
            get
            {
                return this["SCD_ID"];
            }
            set
            {
                this["SCD_ID"] = value;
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

        public object SCD_NAM
        {
            get
            {
                return this["SCD_NAM"];
            }
            set
            {
                this["SCD_NAM"] = value;
            }
        }


        #endregion

        #region Method

        /// <summary>
        /// Empty override, so no column receives a default value here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion
    }
}
