/*
 * Describes the WorkshopDisplay table layout for its rows and sends saves to
 * WorkshopDisplay_Factory.
 */
using ZalneBex.Enums.WorkshopDisplay;

namespace NormeLin.Plm.WorkshopDisplay
{
    public class WorkshopDisplay_Table : Table<WorkshopDisplay_Row>
    {
        public WorkshopDisplay_Table(SP_DataTable dt) :base(dt) {}
        public WorkshopDisplay_Table() : base() { }

        protected override void SetDescription()
        {
            this.nomTable = "WorkshopDisplay";
            this.sChampId = "WKD_ID";
            CreateColumn("CPY_ID", "WKD_NAM", "WKD_OPT");
            CreateKey("WKD_ID");
            // CPY_NAM and CPY_DES are standard columns only, not created ones, because they come
            // from the Company join.
            CreateStandardColumn("WKD_NAM", "WKD_OPT", "CPY_NAM", "CPY_DES");
        }

        /// <summary>
        /// Saving therefore depends on the factory's shared adapter from the latest load.
        /// </summary>
        protected override void GoFactorySave()
        { WorkshopDisplay_Factory.Save(this); }
    }
}
