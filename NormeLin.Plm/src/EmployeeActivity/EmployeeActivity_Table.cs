/*
 * Holds employee activity rows, each with an entry time, an exit time, manual flags for each, a
 * status and a TBH_ID link. SetDescription registers the columns, the EMA_ID key, the standard
 * columns and the STD_USR/STD_UDATE history columns with the base table. Saving is handed to
 * EmployeeActivity_Factory. GetTotalAttendanceTime turns the rows into one attendance total in
 * seconds. InitParameterDefaultValue copies a new row's values into a command's parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.EmployeeActivity
{
    public class EmployeeActivity_Table : Table<EmployeeActivity_Row>
    {
        /// <summary>The database table that the factory's own SQL reads (FROM EMA_EMPLOYEE_ACTIVITY).</summary>
        public const string TABLE_NAME = "EMA_EMPLOYEE_ACTIVITY";

        public static class Description
        {
            public const string Name = "EMPLOYEE_ACTIVITY";

            public static string[] BradavanHistoColumns = { "STD_USR", "STD_UDATE" };

            public static class Fields
            {
                public const string EMA_ID = "EMA_ID";
                public const string EMP_ID = "EMP_ID";
                public const string EMA_DAT_IN = "EMA_DAT_IN";
                public const string EMA_IN_MANUAL = "EMA_IN_MANUAL";
                public const string EMA_DAT_OUT = "EMA_DAT_OUT";
                public const string EMA_OUT_MANUAL = "EMA_OUT_MANUAL";
                public const string EMA_STATUS = "EMA_STATUS";
                public const string TBH_ID = "TBH_ID";
            }
        }

        /// <summary>
        /// Exposed through CanDeleteRows and false until a caller sets it.
        /// </summary>
        private bool _CanDeleteRows;
        private bool _AllowSavingIfError = true;

        #region Constructeurs
        public EmployeeActivity_Table(SP_DataTable dt) : base(dt) { }
        public EmployeeActivity_Table() { }
        #endregion Constructeurs

        public bool CanDeleteRows { get => _CanDeleteRows; set => _CanDeleteRows = value; }
        public bool AllowSavingIfError { get => _AllowSavingIfError; set => _AllowSavingIfError = value; }

        /// <summary>
        /// The column names passed here are literals. They must stay in step with
        /// Description.Fields by hand.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;

            sChampId = "EMA_ID";
            base.CreateColumn("EMA_ID", "EMP_ID", "EMA_DAT_IN", "EMA_IN_MANUAL", "EMA_DAT_OUT", "EMA_OUT_MANUAL", "EMA_STATUS");
            base.CreateKey("EMA_ID");
            // TBH_ID is listed as a standard column but not among the plain columns created just
            // above.
            base.CreateStandardColumn("EMA_DAT_IN", "EMA_DAT_OUT", "EMA_STATUS", "TBH_ID");
            base.SetHistoColumn(Description.BradavanHistoColumns);
        }


        protected override void GoFactorySave()
        {
            EmployeeActivity_Factory.Save(this);
        }

        /// <summary>
        /// Parameters with no SourceColumn are left untouched. The others are bound by column name
        /// and by their own SourceVersion.
        /// </summary>
        private void InitParameterDefaultValue(DbCommand cmd, SP_DataRow newRow)
        {
            foreach (DbParameter parameter in cmd.Parameters)
            {
                if (parameter.SourceColumn != null)
                {
                    // Standard columns normally get their value from the base table's
                    // GetStandardColumnValue. The exception is EMA_DAT_IN and EMA_DAT_OUT, which
                    // take the row's own value, so the entry and exit times entered on the row are
                    // kept.
                    if (bradavanStandardColumn.Contains(parameter.SourceColumn))
                    {
                        if (parameter.SourceColumn == EmployeeActivity_Table.Description.Fields.EMA_DAT_IN || parameter.SourceColumn == EmployeeActivity_Table.Description.Fields.EMA_DAT_OUT)
                        {
                            parameter.Value = newRow[parameter.SourceColumn, parameter.SourceVersion];
                        }
                        else
                        {
                            parameter.Value = base.GetStandardColumnValue(newRow, parameter.SourceColumn);
                        }
                    }
                    else
                    {
                        parameter.Value = newRow[parameter.SourceColumn, parameter.SourceVersion];
                    }
                }
            }
        }

        /// <summary>
        /// A row counts only if it has both times, a status above zero, and an exit strictly later
        /// than its entry. For example, 08:00 to 12:30 adds 16200 seconds. An exit equal to or
        /// before the entry adds nothing. An empty table returns 0.
        /// </summary>
        public double GetTotalAttendanceTime()
        {
            return this.Where(empActRow => !empActRow.EMA_DAT_IN.IsNullOrDbNull() && !empActRow.EMA_DAT_OUT.IsNullOrDbNull() && empActRow.EMA_STATUS.ToInt32(0) > 0 && empActRow.EMA_DAT_OUT.ToDateTime(true) > empActRow.EMA_DAT_IN.ToDateTime(true))
                .Sum(empActRow => (empActRow.EMA_DAT_OUT.ToDateTime(true) - empActRow.EMA_DAT_IN.ToDateTime(true)).TotalSeconds);
        }

    }

}
