/*
 * Typed view over one record of the FeedbackEquivProfile table, used as the row type of
 * FeedbackEquivProfile_Table, which FeedbackEquivProfile_Factory fills from the database and saves
 * back. Each property reads and writes a column through the base Row indexer. The column name
 * comes from a call to lm.iwe, made again on every get or set.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackEquivProfile
{
    /// <summary>
    /// Champs de la table FeedbackEquivProfile
    /// </summary>
    public class FeedbackEquivProfile_Row : Row
    {

        /// <summary>
        /// Values go in and come out as object, so callers cast to the column's type; no conversion
        /// or check happens here.
        /// </summary>
        public object FEP_ID { get { return this[global::lm.iwe(1547085)]; } set { this[global::lm.iwe(1547076)] = value; } }
        public object FEP_NAM { get { return this[global::lm.iwe(1547099)]; } set { this[global::lm.iwe(1547091)] = value; } }
        public object FEP_STA { get { return this[global::lm.iwe(1547051)]; } set { this[global::lm.iwe(1547043)] = value; } }
        public object FEP_LIB { get { return this[global::lm.iwe(1547067)]; } set { this[global::lm.iwe(1547059)] = value; } }
        public object FEP_CHOSEN { get { return this[global::lm.iwe(1547019)]; } set { this[global::lm.iwe(1547014)] = value; } }
        public object CPY_ID { get { return this[global::lm.iwe(1547025)]; } set { this[global::lm.iwe(1546984)] = value; } }
        public object PRF_ID { get { return this[global::lm.iwe(1548640)]; } set { this[global::lm.iwe(1548647)] = value; } }
        public object FEP_DATV { get { return this[global::lm.iwe(1548670)]; } set { this[global::lm.iwe(1548663)] = value; } }

        /// <summary>
        /// Row sur un dataRow
        /// </summary>
        public FeedbackEquivProfile_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Overload that takes a DataTable rather than an existing DataRow; all of its work is done
        /// by the base Row constructor.
        /// </summary>
        public FeedbackEquivProfile_Row(DataTable dt) : base(dt) { }


        /// <summary>
        /// Valeur par défaut des colonnes
        /// </summary>
        public override void SetDefaultValue()
        {
        }

    }
}
