/*
 * Wraps one row of a production progress result as a typed Row. Each column is exposed as an
 * untyped object property that reads and writes through the base indexer. The two constructors
 * hand an existing DataRow or a DataTable to the base class, and SetDefaultValue leaves every
 * column unchanged.
 */
using System.Data;


namespace NormeLin.Plm.Production
{
    public class Prod_Progress_Row : Row
    {
        #region Public properties

        /// <summary>
        /// Each property returns object with no conversion, so callers must cast or convert the
        /// value themselves before doing arithmetic on it.
        /// </summary>
        public object PRP_LEVEL { get { return this[lm.iwe( 1041363)]; } set { this[lm.iwe( 1041339)] = value; } }
        public object PRP_ID { get { return this[lm.iwe( 1041333)]; } set { this[lm.iwe( 1041292)] = value; } }
        public object FDB_TYP_ID { get { return this[lm.iwe( 1041283)]; } set { this[lm.iwe( 1041310)] = value; } }
        /// <summary>
        /// The monitor columns come in quantity and weight pairs, and setting one member of a pair
        /// never updates the other.
        /// </summary>
        public object PRP_MONITOR_SENT_QTY { get { return this[lm.iwe( 1041257)]; } set { this[lm.iwe( 1041269)] = value; } }
        public object PRP_MONITOR_SENT_WEIGHT { get { return this[lm.iwe( 1042083)]; } set { this[lm.iwe( 1042059)] = value; } }
        public object PRP_MONITOR_QTY { get { return this[lm.iwe( 1042037)]; } set { this[lm.iwe( 1041989)] = value; } }
        public object PRP_MONITOR_WEIGHT { get { return this[lm.iwe( 1044956)]; } set { this[lm.iwe( 1044903)] = value; } }
        public object PRP_MONITOR_MAX_QTY { get { return this[lm.iwe( 1044866)]; } set { this[lm.iwe( 1044859)] = value; } }
        public object PRP_MONITOR_MAX_WEIGHT { get { return this[lm.iwe( 1046846)]; } set { this[lm.iwe( 1046789)] = value; } }
        /// <summary>
        /// The all-produce quantity and weight are separate columns, and neither is derived here
        /// from the monitor values above.
        /// </summary>
        public object PRP_ALL_PRODUCE_QTY { get { return this[lm.iwe( 1046764)]; } set { this[lm.iwe( 1046768)] = value; } }
        public object PRP_ALL_PRODUCE_QTY_WEIGHT { get { return this[lm.iwe( 1046724)]; } set { this[lm.iwe( 1046703)] = value; } }
        #endregion

        /// <param name="dtRow"></param>
        public Prod_Progress_Row(DataRow dtRow) : base(dtRow) { }

        /// <param name="dt"></param>
        public Prod_Progress_Row(DataTable dt): base(dt){}

        /// <summary>
        /// To set default value
        /// </summary>
        public override void SetDefaultValue() { }
    }

}
