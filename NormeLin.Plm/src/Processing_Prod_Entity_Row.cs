using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm
{
	namespace Production
	{
		//Repr la row de la table processing_prod_entity
		//Pour chaque Processing X Entities, il va y avoir au moins 1 row. 
		[DebuggerDisplay("PCS_ID={this.PCS_ID}, PDE_ID={this.PDE_ID}, PPE_QTY={this.PPE_QTY}")]
		public class Processing_Prod_Entity_Row : Row
		{
			// The column names ProductionEntity_Part (another version) reads these rows by: this row's PCS_ID and quantity.
			public static class NameTable
			{
				public const string PCS_ID = "PCS_ID";
				public const string PCE_QTY = "PPE_QTY";
			}
			public object PCS_ID { get { return this["PCS_ID"]; } set { this["PCS_ID"] = value; } }
			public object PDE_ID { get { return this["PDE_ID"]; } set { this["PDE_ID"] = value; } }
			public object PPE_QTY { get { return this["PPE_QTY"]; } set { this["PPE_QTY"] = value; } }
			public object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }

			/// <summary>
			/// Wraps an existing DataRow; the DataTable constructor below creates a new row for
			/// that table.
			/// </summary>
			public Processing_Prod_Entity_Row(DataRow dtRow) : base(dtRow) { }
			//Constructeur se basant sur un DataTable.

			public Processing_Prod_Entity_Row(DataTable dt) : base(dt) {}			
		}
	}
}
