using ValvoNia.Base;
using NormeLin.Base;

namespace NormeLin.Plm.Fab_Error
{
    public class Fab_Error_Row : Row
    {
        /// <summary>
        /// FER_ID has no setter because it is the table's Id column.
        /// </summary>
        public object FER_ID { get { return this["FER_ID"]; } }
        /// <summary>Lmv Id; La reprise se fait au niveau du LMVF : la prod est repartie en arrière et à validé DCE pour autorisée la reprise</summary>
        public object LMF_ID { get { return this["LMF_ID"]; } set { this["LMF_ID"] = value; } }
        public object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }
        public object FER_QTY { get { return this["FER_QTY"]; } set { this["FER_QTY"] = value; } }
        public object FER_CMT { get { return this["FER_CMT"]; } set { this["FER_CMT"] = value; } }
        public object FER_RAZ { get { return this["FER_RAZ"]; } set { this["FER_RAZ"] = value; } }
        public object WS_ID_D { get { return this["WS_ID_D"]; } set { this["WS_ID_D"] = value; } }
        public object PCS_ID { get { return this["PCS_ID"]; } set { this["PCS_ID"] = value; } }
        /// <summary>NestBar Part qui pour ré-usinage, comme le Part a evolué, n'est plus connu/ n'existe plus (pour n'en faire qu'un seul table)</summary>
        public object FFC_ID { get { return this["FFC_ID"]; } set { this["FFC_ID"] = value; } }
        
        public Fab_Error_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public Fab_Error_Row(System.Data.DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            // A new error record starts with a quantity of 1, and FER_RAZ set to 0, meaning not
            // reset.
            FER_RAZ = 0;
            FER_QTY = 1;
        }
    }
}
