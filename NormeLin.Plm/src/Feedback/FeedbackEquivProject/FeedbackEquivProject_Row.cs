/*
 * Typed view over one record of the FeedbackEquivProject table, used as the row type of
 * FeedbackEquivProject_Table, which FeedbackEquivProject_Factory fills from the database and saves
 * back. Each property reads and writes a column through the base Row indexer. The column name
 * comes from a call to lm.iwe, made again on every get or set.
 */
using System.Data;


namespace NormeLin.Plm.Feedback.FeedbackEquivProject
{
    /// <summary>
    /// Champs de la table FeedbackEquivProject
    /// </summary>
    public class FeedbackEquivProject_Row : Row
    {

        /// <summary>
        /// Values go in and come out as object, so callers cast to the column's type; no conversion
        /// or check happens here.
        /// </summary>
        public object FEC_ID { get { return this[global::lm.iwe(1570280)]; } set { this[global::lm.iwe(1570294)] = value; } }
        public object FEC_NAM { get { return this[global::lm.iwe(1570261)]; } set { this[global::lm.iwe(1570185)] = value; } }
        public object COM_ID { get { return this[global::lm.iwe(1570177)]; } set { this[global::lm.iwe(1570200)] = value; } }
        public object FEC_LIB { get { return this[global::lm.iwe(1570148)]; } set { this[global::lm.iwe(1570172)] = value; } }
        public object FEC_CHOSEN { get { return this[global::lm.iwe(1570164)]; } set { this[global::lm.iwe(1570142)] = value; } }
        public object CPY_ID { get { return this[global::lm.iwe(1570081)]; } set { this[global::lm.iwe(1570049)] = value; } }
        public object FEC_STA { get { return this[global::lm.iwe(1570030)]; } set { this[global::lm.iwe(1569955)] = value; } }
        public object FEC_DATV { get { return this[global::lm.iwe(1569973)]; } set { this[global::lm.iwe(1569884)] = value; } }

        /// <summary>
        /// Row sur un dataRow
        /// </summary>
        public FeedbackEquivProject_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Overload that takes a DataTable rather than an existing DataRow; all of its work is done
        /// by the base Row constructor.
        /// </summary>
        public FeedbackEquivProject_Row(DataTable dt) : base(dt) { }


        /// <summary>
        /// Valeur par défaut des colonnes
        /// </summary>
        public override void SetDefaultValue()
        {
        }

    }
}
