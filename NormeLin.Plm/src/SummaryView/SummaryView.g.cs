
using ValvoNia.Base.Extensions;

using ValvoNia.Cad;


using Jalvavel.Processes.Base;

namespace NormeLin.Plm.SummaryView
{
    public class SummaryView_Row : Row
    {
        public object PRF_ID
        {
            get
            {
                return this["PRF_ID"];
            }
        }
        public object PRF_NAM
        {
            get
            {
                return this["PRF_NAM"];
            }
            set
            {
                this["PRF_NAM"] = value;
            }
        }
        public object PRF_CAT
        {
            get
            {
                return this["PRF_CAT"];
            }
            set
            {
                this["PRF_CAT"] = value;
            }
        }
        public object CUM_PCE_LEN
        {
            get
            {
                return this["CUM_PCE_LEN"];
            }
            set
            {
                this["CUM_PCE_LEN"] = value;
            }
        }
        public object CUM_PCE_QTY
        {
            get
            {
                return this["CUM_PCE_QTY"];
            }
            set
            {
                this["CUM_PCE_QTY"] = value;
            }
        }
        public object CUM_PCE_PDS
        {
            get
            {
                return this["CUM_PCE_PDS"];
            }
            set
            {
                this["CUM_PCE_PDS"] = value;
            }
        }
        public SummaryView_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }
        public SummaryView_Row(System.Data.DataTable dt) : base(dt)
        {
        }
    }
    public class SummaryView_Table : Table<SummaryView_Row>
    {
        public SummaryView_Table(SP_DataTable dt) : base(dt)
        {
        }
        public SummaryView_Table()
        {
        }
    }
}
