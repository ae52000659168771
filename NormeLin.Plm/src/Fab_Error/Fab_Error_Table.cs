/*
 * Describes the FAB_ERROR table for the base Table class. SetDescription names the table, declares
 * its nine columns and makes FER_ID both the id field and the key. GoFactorySave routes saving to
 * Fab_Error_Factory.Save, and so through the factory's shared adapter.
 */
using ValvoNia.Base;
using NormeLin.Base;
using System.Data.Common;

namespace NormeLin.Plm.Fab_Error
{
    public class Fab_Error_Table : Table<Fab_Error_Row>
    {
        // own methods *************************************************************
        public Fab_Error_Table(SP_DataTable dt) : base(dt) { }
        public Fab_Error_Table() : base() { }
        protected override void SetDescription()
        {
            // the name of the table
            this.nomTable = "FAB_ERROR";

            #region " Description Colonnes "
            this.CreateColumn("FER_ID", "LMF_ID", "WS_ID", "WS_ID_D", "PCS_ID","FER_QTY", "FER_CMT", "FER_RAZ", "FFC_ID");
            this.sChampId = "FER_ID";
            this.CreateStandardColumn("WS_ID", "FER_RAZ");
            this.CreateKey("FER_ID");
            #endregion
        }
        protected override void GoFactorySave()
        {
            Fab_Error_Factory.Save(this);
        }
    }
}
