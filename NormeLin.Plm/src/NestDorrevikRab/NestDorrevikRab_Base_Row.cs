/*
 * Abstract row whose RAB_ID and NST_ID are read and written through the base indexer, while
 * RAB_ORD is virtual and, at this level, kept only in a private field.
 */
using System.Data;

namespace NormeLin.Plm.NestDorrevikRab
{
	public abstract class NestDorrevikRab_Base_Row : Row
	{
        public object RAB_ID
        {
            get { return base["RAB_ID"]; }
            set { base["RAB_ID"] = value; }
        }

        public object NST_ID
        {
            get { return base["NST_ID"]; }
            set { base["NST_ID"] = value; }
        }

        private object iRAB_ORD = null;
        public virtual object RAB_ORD
        {
            set { iRAB_ORD = value; }
            get { return iRAB_ORD; }
        }

        public NestDorrevikRab_Base_Row(DataRow dtRow): base(dtRow)
        {

        }

		public NestDorrevikRab_Base_Row(DataTable dt): base (dt)
		{

		}

        public NestDorrevikRab_Base_Row(DataTable dt, DataRow obj)
            : base(dt)
        {
            // Copies the source row's Original values, which the source row must have; RAB_ORD
            // goes through the virtual setter, so an override decides where it is stored.
            RAB_ID = obj["RAB_ID", DataRowVersion.Original];
            NST_ID = obj["NST_ID", DataRowVersion.Original];
            RAB_ORD = obj["RAB_ORD", DataRowVersion.Original];
        }


	}
}
