/*
 * Wraps a data row so that four of its column values can be read and written by property, and adds
 * a check flag that lives only on this wrapper; the column values go through the inherited Row
 * indexer.
 */
namespace NormeLin.Plm.Production
{
    using System.Data;

    [System.Diagnostics.DebuggerDisplay("PCS_ID={this.PCS_ID}, LMF_ID={this.LMF_ID}, PCF_QTY={this.PCF_QTY}")]
    public partial class Processing_Fabdet_Row : Row
    {
        /// <summary>
        /// This flag is never written into the row, so a new wrapper built over the same data
        /// starts unchecked.
        /// </summary>
        private bool isChecked;

        public object PCS_ID
        {
            // Each accessor passes a key from lm.iwe to the base indexer and returns an untyped
            // object, so callers must cast.
            get => this[lm.iwe(954067)];
            set => this[lm.iwe(954020)] = value;
        }

        public object PCF_ORD
        {
            get => this[lm.iwe(954043)];
            set => this[lm.iwe(954035)] = value;
        }

        public object LMF_ID
        {
            get => this[lm.iwe(953995)];
            set => this[lm.iwe(953938)] = value;
        }

        public object PCF_QTY
        {
            get => this[lm.iwe(953875)];
            set => this[lm.iwe(954859)] = value;
        }

        public bool Check
        {
            get => this.isChecked;
            set => this.isChecked = value;
        }

        public Processing_Fabdet_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Processing_Fabdet_Row(DataTable dt) : base(dt)
        {
        }
    }
}
