/*
 * Wraps one DataRow of a Nestdet_Ws_Tool_Table in an untyped property per column that the factory
 * selects, reading and writing through the base indexer by column name. Every value comes back as
 * object, so callers cast it themselves.
 */
namespace NormeLin.Plm.Nestdet_Ws_Tool {
	using System.Data;

    using NormeLin;

    /// <summary>
    /// Extend the DataRow object to have typed access.
    /// </summary>
    public class Nestdet_Ws_Tool_Row : Row {
		public object NWT_ID {
			get { return base["NWT_ID"]; }
			set { base["NWT_ID"] = value; }
		}

		/// <summary>
		/// The name drops the NWT_ prefix but maps to the NWT_NED_ID column, the key joined to
		/// NESTDET_DET.
		/// </summary>
		public object NED_ID {
			get { return base["NWT_NED_ID"]; }
			set { base["NWT_NED_ID"] = value; }
		}

		public object NWT_NAM {
			get { return base["NWT_NAM"]; }
			set { base["NWT_NAM"] = value; }
		}

		public object NWT_TYP {
			get { return base["NWT_TYP"]; }
			set { base["NWT_TYP"] = value; }
		}

		public object NWT_DES {
			get { return base["NWT_DES"]; }
			set { base["NWT_DES"] = value; }
		}

		public object NWT_QTY {
			get { return base["NWT_QTY"]; }
			set { base["NWT_QTY"] = value; }
		}

        public object NED_GUID {
            get { return base["NED_GUID"]; }
            set { base["NED_GUID"] = value; }
        }

        /// <summary>
        /// Read-only, unlike the other columns.
        /// </summary>
        public object WS_ID {
            get { return base["WS_ID"]; }
        }


        public Nestdet_Ws_Tool_Row (DataRow dtRow) : base(dtRow) {
		}

		public Nestdet_Ws_Tool_Row(DataTable dt) : base(dt) {
		}
	}
}
