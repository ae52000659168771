/*
 * Describes how processing monitor rows map to their database table: SetDescription names the
 * table and declares a two-column key, one standard column and the plain columns, while saving is
 * handed to Processing_Monitor_Factory.
 */
namespace NormeLin.Plm.Feedback.Processing_Monitor
{
    public class Processing_Monitor_Table : Table<Processing_Monitor_Row>
    {
        private bool fastSvg;
        public bool FastSvg
        {
            get { return fastSvg; }
            set { fastSvg = value; }
        }

        /// <summary>
        /// Processing_Monitor Constructor
        /// </summary>
		public Processing_Monitor_Table(SP_DataTable dt) : base(dt) { }
        public Processing_Monitor_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = "PMM_001_Processing_Monitor_Man";
            // Rows are identified by the pair PMM_ID and PCS_ID together, not by either alone.
            base.CreateKey("PMM_ID", "PCS_ID");

            base.CreateStandardColumn("MEF_ID");

            this.sChampId = "";
            base.CreateColumn("WS_ID", "PCS_ID", "EMP_ID", "PMM_DUR", "PMM_QTY", "MEF_NAM");
        }

        protected override void GoFactorySave()
        {
            // The whole table goes to the factory in one call, with null as the second argument.
            Processing_Monitor_Factory.Save(this, null);
        }
    }
}
