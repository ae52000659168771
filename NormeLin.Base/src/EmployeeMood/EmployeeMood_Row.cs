/*
 * Wraps one employee mood DataRow, exposing the employee id, date and mood columns as untyped
 * values read and written through the base indexer, plus a date string for display.
 * SetDefaultValue is empty, so new rows get no default values here.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.EmployeeMood
{
    public class EmployeeMood_Row : Row
    {

        public object EMP_ID
        {
            get { return this[S.SQL.MON.EmployeeMood.EMP_ID]; }
            set { this[S.SQL.MON.EmployeeMood.EMP_ID] = value; }
        }

        public object EMD_DAT
        {
            get { return this[S.SQL.MON.EmployeeMood.EMD_DAT]; }
            set { this[S.SQL.MON.EmployeeMood.EMD_DAT] = value; }
        }
        public object EMD_MOOD
        {
            get { return this[S.SQL.MON.EmployeeMood.EMD_MOOD]; }
            set { this[S.SQL.MON.EmployeeMood.EMD_MOOD] = value; }
        }

        /// <summary>
        /// Converts EMD_DAT with the ToDateTime extension, then formats it with the current
        /// culture's short date pattern.
        /// </summary>
        public string Date
        {
            get { return EMD_DAT.ToDateTime(true).ToShortDateString(); }
        }

        public EmployeeMood_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public EmployeeMood_Row(System.Data.DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
        }
    }
}
