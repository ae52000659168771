using System;

namespace NormeLin.Plm.Grp_Ws_Way
{
	// The column names the production routing reads the valid ways by (the columns WayValid_Factory fills).
	public partial class WayValid_Table
	{
		public const string WS_ID = "WS_ID";
		public const string WS_ID_FIELD = "WS_ID";
		public const string cWS_ID = "WS_ID";
		public const string GWW_WAY = "GWW_WAY";
		// The way number of a row: the rows are sorted and compared on it.
		public const string WAY_FIELD = "GWW_WAY";
		public const string TOL_ID = "TOL_ID";
		public const string USI_CUT = "USI_CUT";
		public const string WS_TYP = "WS_TYP";
	}
}
