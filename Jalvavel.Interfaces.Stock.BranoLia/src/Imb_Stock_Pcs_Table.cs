/*
 * Describes the stock piece table for the base ODBCTable on the server named in BranoLiaConstante.
 * It declares the table's columns and a two-column key, and routes saving to
 * Imb_Stock_Pcs_Factory.
 */
using NormeLin;
using NormeLin.Plm.Neststk;
using System;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public class Imb_Stock_Pcs_Table : ODBCTable<Imb_Stock_Pcs_Row>
	{
		public Imb_Stock_Pcs_Table(SP_DataTable dt)
			: base(dt, BranoLiaConstante.ServerBranoLiaName)
		{
		}

		public Imb_Stock_Pcs_Table()
			: base(BranoLiaConstante.ServerBranoLiaName)
		{
		}

		protected override void SetDescription()
		{
			nomTable = ae.qa(24532); 
			// Left empty, so no single identifier column is declared; rows are identified by the
			// two-column key below.
			sChampId = "";
			base.CreateColumn(new string[]
			{
				ae.qa(24098),
				ae.qa(24107),
				ae.qa(24082),
				ae.qa(24090),
				ae.qa(24065),
				ae.qa(24180)
			});
			base.CreateKey(new string[]
			{
				ae.qa(24114),
				ae.qa(24123)
			});
			base.CreateStandardColumn(Array.Empty<string>());
		}

		/// <summary>
		/// Saving uses the factory's shared adapter, so this table must come from the most recent
		/// factory Get call.
		/// </summary>
		protected override void GoFactorySave()
		{
			Imb_Stock_Pcs_Factory.Save(this);
		}
	}
}
