/*
 * Describes the FBK_TYP_CAPACITY table to the Table base class and routes its saves to
 * FbkTypCapacity_Factory.Save.
 */
using ValvoNia.Cn;
using System.Data.Common;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Feedback.FbkTypCapacity 
{
    public class FbkTypCapacity_Table : Table<FbkTypCapacity_Row>
    {
        public FbkTypCapacity_Table(SP_DataTable dt) : base(dt)
        {
        }
        public FbkTypCapacity_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "FBK_TYP_CAPACITY";
            sChampId = "FDB_TYP_ID";
            base.CreateStandardColumn(new string[] { "FDB_TYP_ID", "FBT_YEAR", "FBT_WEEK", "FBT_DUR" });
            // The key spans all four columns, so rows for one type are told apart by year, week
            // and duration.
            base.CreateKey(new string[] { "FDB_TYP_ID", "FBT_YEAR", "FBT_WEEK", "FBT_DUR" });
            base.CreateColumn(new string[] { "FDB_TYP_ID" });
        }
        protected override void GoFactorySave()
        {
            // The save goes through the factory's shared adapter, so this table should come from
            // that factory's latest read.
            FbkTypCapacity_Factory.Save(this);
        }
    }
}
