namespace NormeLin.Plm.Grp_Ws_Way
{
	// The column names the production routing reads and filters the route rows by (GWW_WAY_S names column GWW_WAY).
	public partial class Grp_Ws_Way_Row
	{
		public const string BUNDLE_EXPLOSION_S = "BUNDLE_EXPLOSION";
		public const string GRP_ID_S = "GRP_ID";
		public const string GWW_LEVEL_S = "GWW_LEVEL";
		public const string GWW_OBL_S = "GWW_OBL";
		public const string GWW_PES_S = "GWW_PES";
		public const string GWW_USI_S = "GWW_USI";
		public const string GWW_WAY_S = "GWW_WAY";
		public const string TOL_ID_S = "TOL_ID";
		public const string USI_CUT_S = "USI_CUT";
		public const string USI_QTY_S = "USI_QTY";
		public const string WS_CON_S = "WS_CON";
		public const string WS_ID_S = "WS_ID";
		public const string WS_TYP_S = "WS_TYP";
	}
}
