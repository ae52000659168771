/*
 * Exposes the columns of one data row as object properties and turns its year, week and day into a
 * calendar date. Key and field getters read through the row indexer, while their setters write
 * straight to the underlying DataRow. Derived fields tolerate missing columns: their getters
 * return DBNull.Value and their setters do nothing, so the class works with queries that omit
 * them. SetDefaultValue prepares a row whose Date resolves to its week's first date.
 */
using ValvoNia.Cn;
using System.Data;
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Feedback.FbkTypPrdScd
{
    [System.Diagnostics.DebuggerDisplay("FDB_TYP_ID={this.FDB_TYP_ID}, FBP_YEAR={this.FBP_YEAR}, FBP_WEEK={this.FBP_WEEK}, FBP_DAY={this.FBP_DAY}, SCE_ID={this.SCE_ID}, FBP_DUR={this.FBP_DUR}, FBP_REAL_DUR={this.FBP_REAL_DUR}, FBP_DUR_SUB={this.FBP_DUR_SUB}")]
    public class FbkTypPrdScd_Row : Row
    {
        #region primary keys
        // table-specific fields
        public object FDB_TYP_ID
        {
            get { return this["FDB_TYP_ID"]; }
            // Setters write to DataRow directly rather than going through the this[...] indexer
            // the getters use; the same holds for every settable key and field below.
            set { DataRow["FDB_TYP_ID"] = value; }
        }
        public object FBP_YEAR
        {
            get { return this["FBP_YEAR"]; }
            set { DataRow["FBP_YEAR"] = value; }
        }
        public object FBP_WEEK
        {
            get { return this["FBP_WEEK"]; }
            set { DataRow["FBP_WEEK"] = value; }
        }
        public object FBP_DAY
        {
            get { return this["FBP_DAY"]; }
            set { DataRow["FBP_DAY"] = value; }
        }
        #endregion
        #region fields

        public object FBP_DUR
        {
            get { return this["FBP_DUR"]; }
            set { DataRow["FBP_DUR"] = value; }
        }
        public object FBP_REAL_DUR
        {
            get { return this["FBP_REAL_DUR"]; }
            set { DataRow["FBP_REAL_DUR"] = value; }
        }
        public object FBP_DUR_SUB
        {
            get { return this["FBP_DUR_SUB"]; }
            set { DataRow["FBP_DUR_SUB"] = value; }
        }
        #endregion
        #region foreign fields
        public object SCE_ID
        {
            get { return this["SCE_ID"]; }
            set { DataRow["SCE_ID"] = value; }
        }
        #endregion

        #region derived fields
        public object COM_ID
        {
            get { return ContainProperty("COM_ID") ? this["COM_ID"] : DBNull.Value; }
            // When the column is absent, the assignment is dropped silently, so a value set here
            // is not kept on such rows.
            set { if (ContainProperty("COM_ID")) this["COM_ID"] = value; }
        }
        public object COM_NAM
        {
            get { return ContainProperty("COM_NAM") ? this["COM_NAM"] : DBNull.Value; }
            set { if (ContainProperty("COM_NAM")) this["COM_NAM"] = value; }
        }
        /// <summary>
        /// This derived value has no setter, like OBJ_TYP below; it can only be read.
        /// </summary>
        public object COM_PLAN_MGT_LVL
        {
            get { return ContainProperty("COM_PLAN_MGT_LVL") ? this["COM_PLAN_MGT_LVL"] : DBNull.Value; }
        }
        public object OBJ_ID
        {
            get { return ContainProperty("OBJ_ID") ? this["OBJ_ID"] : DBNull.Value; }
            set { if (ContainProperty("OBJ_ID")) this["OBJ_ID"] = value; }
        }
        public object OBJ_NAM
        {
            get { return ContainProperty("OBJ_NAM") ? this["OBJ_NAM"] : DBNull.Value; }
            set { if (ContainProperty("OBJ_NAM")) this["OBJ_NAM"] = value; }
        }
        public object OBJ_TYP
        {
            get { return ContainProperty("OBJ_TYP") ? this["OBJ_TYP"] : DBNull.Value; }
        }
        #endregion

        public DateTime Date
        {
            get
            {
                // ToInt32 turns the stored object into a day index. Values above zero are cast to
                // DayOfWeek, where 1 is Monday and 6 is Saturday, so FBP_DAY 3 gives the Wednesday
                // of that week.
                int day = FBP_DAY.ToInt32();
                if (day > 0)
                    return (WeekNumber.GetWeekNumber(FBP_YEAR.ToInt32(), FBP_WEEK.ToInt32()).GetDateOfDay((DayOfWeek)day));
                // A zero or negative day, including the default 0, falls back to the week's first
                // date.
                return (WeekNumber.GetWeekNumber(FBP_YEAR.ToInt32(), FBP_WEEK.ToInt32()).FirstDate);
            }
        }

        public FbkTypPrdScd_Row(DataRow dtRow) : base(dtRow)
        {

        }

        public FbkTypPrdScd_Row(DataTable dt) : base(dt)
        {

        }

        public override void SetDefaultValue()
        {
            // base.SetDefaultValue is not called here, and FBP_REAL_DUR, FBP_DUR_SUB and SCE_ID
            // are left unset.
            FBP_YEAR = 0;
            FBP_WEEK = 0;
            FBP_DAY = 0;
            FBP_DUR = 0;
        }

    }
}
