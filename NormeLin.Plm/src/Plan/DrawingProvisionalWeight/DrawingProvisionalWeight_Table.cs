/*
 * Describes the DRAWING_PROVISIONAL_WEIGHT table as typed rows with type and weight columns, a key
 * of drawing id plus date, and the standard columns, and it hands saving to the factory.
 */
using ValvoNia.Base;

namespace NormeLin.Plm.Plan.DrawingProvisionalWeight
{
    public partial class DrawingProvisionalWeight_Table : Table<DrawingProvisionalWeight_Row>
    {
        
        public const string TABLE_NAME = "DRAWING_PROVISIONAL_WEIGHT";
        public const string DWG_ID = "DWG_ID";
        public const string DPR_DAT = "DPR_DAT";
        public const string DPR_PDS = "DPR_PDS";
        public const string DPR_TYP = "DPR_TYP";

        
        public DrawingProvisionalWeight_Table(SP_DataTable dt) : base(dt) { this.AllowNew = true; }
        public DrawingProvisionalWeight_Table(){ this.AllowNew = true; }

        protected override void SetDescription()
        {
            nomTable = "DRAWING_PROVISIONAL_WEIGHT";
            CreateColumn(new string[] { "DPR_TYP", "DPR_PDS" });
            CreateKey(new string[] { "DWG_ID", "DPR_DAT" });
            CreateAllStandardColumn();
        }
        
        /// <summary>
        /// Saving goes through the factory's shared adapter, so it writes with whatever adapter the
        /// latest factory load stored.
        /// </summary>
        protected override void GoFactorySave()
        {
            DrawingProvisionalWeight_Factory.Save(this);
        }
    }
}
