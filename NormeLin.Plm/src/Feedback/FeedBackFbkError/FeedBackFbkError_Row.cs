/*
 * Row over a FeedBackFbkError record: each property reads and writes the column of the same name
 * through the Row base indexer. Values are typed as object, so callers cast them themselves. The
 * properties match the 30 columns returned by GetWSErrorQuery, in the same order as the list above
 * the constructors.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedBackFbkError
{
    public class FeedBackFbkError_Row : Row
    {
        /// <summary>
        /// GetWSErrorQuery fills this with a '*** '-prefixed string, and FeedBackFbkError_Table
        /// uses it as the key.
        /// </summary>
        public object FFE_ID { get { return this["FFE_ID"]; } set { this["FFE_ID"] = value; } }

        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }

        public object FFE_COM { get { return this["FFE_COM"]; } set { this["FFE_COM"] = value; } }

        public object FFE_DWG { get { return this["FFE_DWG"]; } set { this["FFE_DWG"] = value; } }
        /// <summary>
        /// In GetWSErrorQuery results this holds the same value as FFE_PRF: FFE_PRF in branch 1 and
        /// PRF_NA in branch 2.
        /// </summary>
        public object FFE_RP { get { return this["FFE_RP"]; } set { this["FFE_RP"] = value; } }
        public object FFE_RS { get { return this["FFE_RS"]; } set { this["FFE_RS"] = value; } }
        public object FFE_PRF { get { return this["FFE_PRF"]; } set { this["FFE_PRF"] = value; } }
        public object FFE_MAT { get { return this["FFE_MAT"]; } set { this["FFE_MAT"] = value; } }
        public object FFE_TRT { get { return this["FFE_TRT"]; } set { this["FFE_TRT"] = value; } }
        public object FFE_CAT { get { return this["FFE_CAT"]; } set { this["FFE_CAT"] = value; } }
        public object FFE_LEN { get { return this["FFE_LEN"]; } set { this["FFE_LEN"] = value; } }
        public object FFE_WDT { get { return this["FFE_WDT"]; } set { this["FFE_WDT"] = value; } }
        public object FFE_THK { get { return this["FFE_THK"]; } set { this["FFE_THK"] = value; } }
        public object FFE_CNC { get { return this["FFE_CNC"]; } set { this["FFE_CNC"] = value; } }
        public object FFE_MEF { get { return this["FFE_MEF"]; } set { this["FFE_MEF"] = value; } }
        public object FFE_DAT_END { get { return this["FFE_DAT_END"]; } set { this["FFE_DAT_END"] = value; } }
        /// <summary>
        /// GetWSErrorQuery fills this from the father nest's ND_CPT.
        /// </summary>
        public object FFE_DUR { get { return this["FFE_DUR"]; } set { this["FFE_DUR"] = value; } }

        public object FFE_TYP { get { return this["FFE_TYP"]; } set { this["FFE_TYP"] = value; } }

        /// <summary>
        /// Holds the nest's ND_FATHER in GetWSErrorQuery results.
        /// </summary>
        public object FFE_NEST { get { return this["FFE_NEST"]; } set { this["FFE_NEST"] = value; } }

        public object FFE_OPE { get { return this["FFE_OPE"]; } set { this["FFE_OPE"] = value; } }
        public object FFE_DES { get { return this["FFE_DES"]; } set { this["FFE_DES"] = value; } }
        public object FFE_CL { get { return this["FFE_CL"]; } set { this["FFE_CL"] = value; } }
        public object FFE_FO { get { return this["FFE_FO"]; } set { this["FFE_FO"] = value; } }
        public object FFE_QTY { get { return this["FFE_QTY"]; } set { this["FFE_QTY"] = value; } }
        public object FFE_CHU { get { return this["FFE_CHU"]; } set { this["FFE_CHU"] = value; } }
        public object FFE_BON { get { return this["FFE_BON"]; } set { this["FFE_BON"] = value; } }

        /// <summary>
        /// Is 1 or 2 in GetWSErrorQuery results, telling which error branch produced the row.
        /// </summary>
        public object FFE_FLG { get { return this["FFE_FLG"]; } set { this["FFE_FLG"] = value; } }
        
        /// <summary>
        /// Every query in FeedBackFbkError_Factory matches this against Nest.ND_ID.
        /// </summary>
        public object FFE_GUID { get { return this["FFE_GUID"]; } set { this["FFE_GUID"] = value; } }

        /// <summary>
        /// Unlike the other properties, this getter and the one for FFE_DAT_DEB turn a null from
        /// the indexer into DBNull.Value, so callers only need to test for DBNull.
        /// </summary>
        public object WS_ID { get { return this["WS_ID"] ?? System.DBNull.Value; } set { this["WS_ID"] = value; } }

        public object FFE_DAT_DEB { get { return this["FFE_DAT_DEB"] ?? System.DBNull.Value; } set { this["FFE_DAT_DEB"] = value; } }


        // FFE_ID,CPY_ID,FFE_COM,FFE_DWG,FFE_RP,FFE_RS,FFE_PRF, FFE_MAT, FFE_TRT,FFE_CAT,FFE_LEN,FFE_WDT,FFE_THK,FFE_CNC,FFE_MEF,
        // FFE_DAT_END, FFE_DUR, FFE_TYP,FFE_NEST,FFE_OPE,FFE_DES,FFE_CL,FFE_FO,FFE_QTY,FFE_CHU,FFE_BON,FFE_FLG, FFE_GUID, WS_ID, FFE_DAT_DEB
        public FeedBackFbkError_Row(DataRow dtRow) : base(dtRow) { }
        public FeedBackFbkError_Row(DataTable dt) : base(dt) { }

    }
}
