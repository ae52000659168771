/*
 * Part of the typed BundleStock row, with each property reading or writing the same-named column
 * through the base Row indexer.
 */
using System.Data;

namespace NormeLin.Base.BundleStock
{
    public partial class BundleStock_Row : Row
    {
        /// <summary>
        /// Unlike the key properties of the other row classes, BDS_ID has a public setter.
        /// </summary>
        public object BDS_ID { get => this["BDS_ID"]; set => this["BDS_ID"] = value; }
        public object PRF_ID { get => this["PRF_ID"]; set => this["PRF_ID"] = value; }
        public object STR_ID { get => this["STR_ID"]; set => this["STR_ID"] = value; }
        public object BDS_LEN { get => this["BDS_LEN"]; set => this["BDS_LEN"] = value; }
        public object BDS_QTY { get => this["BDS_QTY"]; set => this["BDS_QTY"] = value; }
        public object BDS_INC { get => this["BDS_INC"]; set => this["BDS_INC"] = value; }
        /// <summary>
        /// PRF_NAM and STR_NAM can be read by anyone, but only this class and its subclasses can
        /// assign them.
        /// </summary>
        public object PRF_NAM { get => this["PRF_NAM"]; protected set => this["PRF_NAM"] = value; }
        public object STR_NAM { get => this["STR_NAM"]; protected set => this["STR_NAM"] = value; }

    }
}
