using System;

namespace NormeLin.Plm.Grp_Ws_Way
{
	// Columns other versions of the production routing read from the valid ways; WayValid_Factory fills none of them.
	public partial class WayValid_Table
	{
		public static string WAY => throw new NotSupportedException("WayValid_Table.WAY: its body did not come with the commit");
		public static string WAY_ID => throw new NotSupportedException("WayValid_Table.WAY_ID: its body did not come with the commit");
		public static string WAY_NEXT => throw new NotSupportedException("WayValid_Table.WAY_NEXT: its body did not come with the commit");
		public static string WAY_ID_NEXT => throw new NotSupportedException("WayValid_Table.WAY_ID_NEXT: its body did not come with the commit");
		public static string ORDRE => throw new NotSupportedException("WayValid_Table.ORDRE: its body did not come with the commit");
		public static string WS_ID_FROM => throw new NotSupportedException("WayValid_Table.WS_ID_FROM: its body did not come with the commit");
		public static string GWG_ID => throw new NotSupportedException("WayValid_Table.GWG_ID: its body did not come with the commit");
	}
}
