/*
 * Describes the FBK_TYP_DEFAULT_CAPACITY table to the Table base class and sends its saves to
 * FbkTypDefaultCapacity_Factory.Save.
 */
using ValvoNia.Cn;
using System.Data.Common;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Feedback.FbkTypDefaultCapacity 
{
    public class FbkTypDefaultCapacity_Table : Table<FbkTypDefaultCapacity_Row>
    {
        public FbkTypDefaultCapacity_Table(SP_DataTable dt) : base(dt)
        {
        }
        public FbkTypDefaultCapacity_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "FBK_TYP_DEFAULT_CAPACITY";
            sChampId = "FDB_TYP_ID";
            base.CreateStandardColumn(new string[] { "FDB_TYP_ID", "FBD_DAY", "FBD_DUR", "FBD_ENABLED" });
            // The key is type plus day, so each type holds one row per FBD_DAY value.
            base.CreateKey(new string[] { "FDB_TYP_ID", "FBD_DAY" });
            // FDB_TYP_NAM is not among the standard columns; it comes from the column list that
            // GetByCpyId selects.
            base.CreateColumn(new string[] { "FDB_TYP_ID", "FDB_TYP_NAM" });
        }
        protected override void GoFactorySave()
        {
            FbkTypDefaultCapacity_Factory.Save(this);
        }
    }
}
