/*
 * Builds a production entity from a Neststk stock row: SetDefaultValue copies the row's NST_ID
 * into PDE_KEY_1, its NES_ID, and its NST_QTY as the quantity, with zero parts per unit.
 * GetRowAttached later looks the row up again by that key in NestDorrevikTable. The display name
 * is the trimmed NST_ID, and LoadFirstWay starts the valid ways from WayValidTableEmpty. Length,
 * weight and processing creation throw NotSupportedException.
 */
using Core = ValvoNia;
namespace NormeLin.Plm.Production
{
	using System;
	using System.Collections.Generic;
	using ValvoNia.Base.Extensions;
	using Neststk;
	using Nestdet;
	using NestItem;

    public class ProductionEntity_Stock : ProductionEntity
    {
		public ProductionEntity_Stock(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
			: base(productionEntityRow, processProductionData)
		{
			this.displayType = "Ligne Stock";
		}

		public ProductionEntity_Stock(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
			: base(productionEntityRow, row, processProductionData)
		{
			this.displayType = "Objet barre du stock";
		}

		/// <summary>
		/// Throws when no row is attached; the PDE_KEY_1 written here is what GetRowAttached uses
		/// later to restore the row.
		/// </summary>
		protected override void SetDefaultValue()
		{
			if (this.rowAttached != null)
			{
				this.productionEntityRow.PDE_TYP = (int) ValvoNia.Base.Enums.ProductionEntityType.Stock;
				this.productionEntityRow.PDE_KEY_1 = ((Plm.Neststk.Neststk_Row) this.rowAttached).NST_ID;
				this.productionEntityRow.NES_ID = ((Plm.Neststk.Neststk_Row) this.rowAttached).NES_ID;
				this.productionEntityRow.PDE_NB_PART_UNI = 0;
				this.productionEntityRow.PDE_QTY = ((Plm.Neststk.Neststk_Row) this.rowAttached).NST_QTY;
			}
			else
				throw new InvalidOperationException("Provide a Neststk row before If you want to load production data");
		}

		public override bool NeedChangeWay(int wsIdSrc, int wsIdDest)
		{
			return true;
		}

		public override double GetLength()
		{
			throw new NotSupportedException();
		}

		public override double GetWeight()
		{
			throw new NotSupportedException();
		}

		public override Row GetRowAttached()
		{
			if (this.rowAttached == null)
			{
				this.rowAttached = this.processProductionData.NestDorrevikTable.FindPrimaryKey(this.productionEntityRow.PDE_KEY_1);
			}

			return this.rowAttached;
		}

		public override void GetListNestdetRow()
		{
			if (this.bradavanPeNestdetRow == null)
			{
				this.bradavanPeNestdetRow = new List<PENestdetRow>();
			}
		}

		protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Goes through GetRowAttached so the name is available even when the entity was built from
		/// its entity row alone; this needs PDE_KEY_1 to resolve to a stock row.
		/// </summary>
		protected override string GetDisplayName()
		{
			return ((Plm.Neststk.Neststk_Row) this.GetRowAttached()).NST_ID.ToString().Trim();
		}

		protected override void LoadFirstWay()
		{
			this.wayValidTable = new Grp_Ws_Way.WayValid_Table(this.processProductionData.WayValidTableEmpty);
		}
	}
}
