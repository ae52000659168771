/*
 * Describes the FEEDBACK_TYPE table, keyed on FDB_TYP_ID, for the generic Table base:
 * SetDescription lists its own and standard columns, and saving is handed to
 * Feedback_Type_Factory. FindNameForCompany looks a type up by name within one company, and
 * AcceptChanges makes every FDB_TYP_ORD positive before the base commit.
 */
using System;
using System.Data;
using ValvoNia;
using NormeLin.Base.Feedback.Feedback_Type;
using ValvoNia.Base.Tools;
using Math = System.Math;

namespace NormeLin.Plm.Feedback.Feedback_Type
{
    public partial class Feedback_Type_Table : Table<Feedback_Type_Row>
    {
        /// <summary>
        /// Both constructors set sChampId just as SetDescription does, so the key column name is
        /// set however the table is built.
        /// </summary>
        public Feedback_Type_Table(SP_DataTable dt) : base(dt) { sChampId = "FDB_TYP_ID"; }
        public Feedback_Type_Table() { sChampId = "FDB_TYP_ID"; }

        protected override void SetDescription()
        {
            nomTable = "FEEDBACK_TYPE";
            sChampId = "FDB_TYP_ID";
            CreateColumn(new string[] {"FDB_TYP_NAM", "FDB_TYP_ORD", "FDB_TYP_CMT", "UNT_ID"  });
            CreateKey(new string[] { "FDB_TYP_ID" });
            CreateStandardColumn(new string[] { "CPY_ID", "CUST_ID", "EMP_ID", "FDB_SAV" });
        }

        protected override void GoFactorySave()
        {
            Feedback_Type_Factory.Save(this);
        }

          /// <summary>
          /// Returns the first row whose name equals FDB_TYP_NAM within the company, or null when
          /// there is none. Rows named '%' are never returned. The name is quoted in the filter
          /// expression.
          /// </summary>
          public Feedback_Type_Row FindNameForCompany(string FDB_TYP_NAM, int CPY_ID)
        {
            DataRow[] bradavanDr = SelectDataRows("FDB_TYP_NAM <> '%' AND CPY_ID = " + CPY_ID + " AND FDB_TYP_NAM = '" + StringFunctions.StringToRowFilter(FDB_TYP_NAM) + "'");
            if (bradavanDr.Length > 0)
                return bradavanDr[0].ToSpRow() as Feedback_Type_Row;
            else
                return null;
        }

        public override void AcceptChanges()
        {
            // The always-true filter selects every row of the table.
            DataRow[] tblDr = SelectDataRows("1 = 1");
            for (int i = 0; i < tblDr.Length; i++)
            {
                DataRow row = tblDr[i];
                // For example, an order of -4 is stored as 4.
                row["FDB_TYP_ORD"] = Math.Abs(Convert.ToInt32(row["FDB_TYP_ORD"]));
            }
            // This runs after the loop, so the positive order values are the ones that get
            // accepted.
            base.AcceptChanges();
        }


    }
}
