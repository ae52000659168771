/*
 * Typed table of WayValid_Row, built empty or around an SP_DataTable.
 */
namespace NormeLin.Plm.Grp_Ws_Way
{
	public partial class WayValid_Table : Table<WayValid_Row>
	{
		public WayValid_Table(SP_DataTable dt) : base(dt) 
		{ }

		public WayValid_Table() 
		{ }
	}
}
