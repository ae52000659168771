using NormeLin;

namespace NormeLin.Base.DeliveryDetailProject {
    /// <summary>
    /// Delivery quantity per project row; the constants give the table and column names for
    /// callers.
    /// </summary>
    public partial class DeliveryDetailProject_Table : Table<DeliveryDetailProject_Row> {
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public const string TABLE_NAME = "DELIVERY_DET_PRJ";
        /// <summary>
        /// Gets the DLD_ID.
        /// </summary>
        /// <value>The DLD_ID.</value>
        public const string DLD_ID = "DLD_ID";
        /// <summary>
        /// Gets the COM_ID.
        /// </summary>
        /// <value>The COM_ID.</value>
        public const string COM_ID = "COM_ID";
        /// <summary>
        /// Gets the CNT_ID.
        /// </summary>
        /// <value>The CNT_ID.</value>
        public const string CNT_ID = "CNT_ID";
        /// <summary>
        /// Gets the NES_ID.
        /// </summary>
        /// <value>The NES_ID.</value>
        public const string NES_ID = "NES_ID";
        /// <summary>
        /// Gets the DLP_QTY.
        /// </summary>
        /// <value>The DLP_QTY.</value>
        public const string DLP_QTY = "DLP_QTY";

        public DeliveryDetailProject_Table(SP_DataTable dt) : base(dt) {
            //Nothing
        }

        public DeliveryDetailProject_Table() : base() { }

        protected override void SetDescription() {
            nomTable = global::ed.azm(418735);
            CreateColumn(new[]
            {
            global::ed.azm(418717),
            global::ed.azm(418660),
            global::ed.azm(418671),
            global::ed.azm(418678),
            global::ed.azm(418681)
});
            // No single id field is set and the key holds only an empty name, so rows have no
            // single-column identifier.
            sChampId = string.Empty;
            CreateKey(new[]
            {
            ""
});
            // Standard columns are added after the key, unlike Heat_Table where they come before
            // it.
            CreateAllStandardColumn();
        }

        /// <summary>
        /// Saving delegates to DeliveryDetailProject_Factory.
        /// </summary>
        protected override void GoFactorySave() {
            DeliveryDetailProject_Factory.Save(this);
        }
    }
}
