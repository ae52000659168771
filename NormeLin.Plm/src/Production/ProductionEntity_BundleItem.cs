/*
 * Builds a production entity from bundle nest item rows: SetDefaultValue copies NES_ID and BNE_NUM
 * from the attached row into the entity row, and LoadNbNestItem totals part count, weight and
 * per-detail quantities over every bundle row with those keys. GetRowAttached recovers the row
 * from the same two keys. Length, weight and processing creation throw NotSupportedException.
 */
using Core = ValvoNia;
namespace NormeLin.Plm.Production
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	using ValvoNia.Base.Extensions;

	using NestItem;
	using OptimizeCuttingView;
	using Bundle_Nestitem;
	using Nestdet;

    public class ProductionEntity_BundleItem : ProductionEntity
    {
		public ProductionEntity_BundleItem(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
			: base(productionEntityRow, processProductionData)
		{
			this.displayType = "Lot du stock";
		}

		public ProductionEntity_BundleItem(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
			: base(productionEntityRow, row, processProductionData)
		{
			this.displayType = "Lot";
		}

		/// <summary>
		/// The key fields are written before LoadNbNestItem reads them back from the entity row, so
		/// this order is required; PDE_QTY is fixed at 1 whatever the bundle holds.
		/// </summary>
		protected override void SetDefaultValue()
		{
			if (this.rowAttached != null)
			{
				this.productionEntityRow.PDE_TYP = (int) ValvoNia.Base.Enums.ProductionEntityType.BundleItem;
				this.productionEntityRow.NES_ID = ((Bundle_Nestitem_Row)this.rowAttached).NES_ID;
				this.productionEntityRow.PDE_KEY_1 = ((Bundle_Nestitem_Row)this.rowAttached).BNE_NUM;
				this.LoadNbNestItem(this.productionEntityRow.NES_ID.ToInt32(0), this.productionEntityRow.PDE_KEY_1.ToInt32(0));
				this.productionEntityRow.PDE_QTY = 1;
			}
			else
				throw new InvalidOperationException("Provide a Bundle_Nestitem row before If you want to load production data");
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
				// If no bundle row matches, indexing [0] throws; when several match, only the
				// first is kept.
				this.rowAttached = this.processProductionData.BundleNestitemTable.Select(
					"NES_ID=" + this.productionEntityRow.NES_ID + " And BNE_NUM=" + this.productionEntityRow.PDE_KEY_1)[0];
			}

			return this.rowAttached;
		}

		public override void GetListNestdetRow()
		{
			// Only ensures the list exists; its entries are added by LoadNbNestItem.
			if (this.bradavanPeNestdetRow == null)
			{
				this.bradavanPeNestdetRow = new List<PENestdetRow>();
			}
		}

		private void LoadNbNestItem(int nesId, int bneNum)
		{
			if (this.bradavanPeNestdetRow == null)
			{
				this.bradavanPeNestdetRow = new List<PENestdetRow>();
			}
			this.PDE_NB_PART_UNI = 0;
			this.PDE_PDS = 0;
			// Totals restart from zero, and bundle rows whose ITM_ID has no nest item row are
			// skipped. For example, rows with BNE_QTY 3 and 2 on a detail with PCE_PDS 1.5 give
			// PDE_NB_PART_UNI 5 and PDE_PDS 7.5.
			Bundle_Nestitem_Row[] lBnir = this.processProductionData.BundleNestitemTable.Select("NES_ID = " + nesId + " AND BNE_NUM = " + bneNum);
			for (var i = 0; i < lBnir.Length; i++)
			{
				Bundle_Nestitem_Row bnir = lBnir[i];
				NestItem_Row nir = this.processProductionData.NestItemTable.SelectFirst("ITM_ID=" + bnir.ITM_ID);
				if (nir != null)
				{
					Nestdet_Row ndr = this.processProductionData.NestdetTable.FindPrimaryKey(nir.NED_ID);
					PENestdetRow tempPeNestdetRow = new PENestdetRow(ndr);
					// IndexOf uses PENestdetRow equality, so an entry already listed gets its Qty
					// increased rather than a second entry being added.
					if (this.bradavanPeNestdetRow.IndexOf(tempPeNestdetRow) < 0)
					{
						this.bradavanPeNestdetRow.Add(tempPeNestdetRow);
					}
					else
					{
						tempPeNestdetRow = this.bradavanPeNestdetRow[this.bradavanPeNestdetRow.IndexOf(tempPeNestdetRow)];
					}
					tempPeNestdetRow.Qty += bnir.BNE_QTY.ToInt32(0);
					this.PDE_NB_PART_UNI = this.PDE_NB_PART_UNI.ToDouble(0) + bnir.BNE_QTY.ToInt32(0);
					this.PDE_PDS = this.PDE_PDS.ToDouble(0) + bnir.BNE_QTY.ToInt32(0) * ndr.PCE_PDS.ToDouble(0);
				}
			}
		}

		protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
		{
			throw new NotSupportedException();
		}

		protected override string GetDisplayName()
		{
			return string.Empty;
		}
	}
}
