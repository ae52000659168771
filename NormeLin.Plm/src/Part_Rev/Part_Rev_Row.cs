/*
 * Wraps one part revision row and exposes its begin date, end date and four PCE_PDS columns as
 * untyped properties. Each property reads and writes the base row's indexer by column name, so
 * callers cast the values themselves.
 */
using System.Data.SqlTypes;

namespace NormeLin.Plm.Part_Rev
{
    public class Part_Rev_Row : NormeLin.Plm.Part.Part_Base_Row
    {
        public object PCE_REV_DEB
        {
            get { return this["PCE_REV_DEB"]; }
            set { this["PCE_REV_DEB"] = value; }
        }

        public object PCE_REV_FIN
        {
            get { return this["PCE_REV_FIN"]; }
            set { this["PCE_REV_FIN"] = value; }
        }

        public object PCE_PDS
        {
            get { return this["PCE_PDS"]; }
            set { this["PCE_PDS"] = value; }
        }

        public object PCE_PDS_CUST
        {
            get { return this["PCE_PDS_CUST"]; }
            set { this["PCE_PDS_CUST"] = value; }
        }

        public object PCE_PDS_BRUT
        {
            get { return this["PCE_PDS_BRUT"]; }
            set { this["PCE_PDS_BRUT"] = value; }
        }

        public object PCE_PDS_CAD
        {
            get { return this["PCE_PDS_CAD"]; }
            set { this["PCE_PDS_CAD"] = value; }
        }

        public Part_Rev_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public Part_Rev_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Builds a new row for the table from an existing part row, which is passed to the base
        /// constructor as its Part_Base_Row type; what gets copied is decided there.
        /// </summary>
        public Part_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.Part.Part_Row partrow)
            : base(dt, (NormeLin.Plm.Part.Part_Base_Row)partrow )
        {            
        }
    }
}
