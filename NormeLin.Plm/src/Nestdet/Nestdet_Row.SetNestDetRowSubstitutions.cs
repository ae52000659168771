/*
 * Partial members of Nestdet_Row that swap its material and profile for substitutes, move quantity
 * to another WS_ID and cache item authorisations. SetNestDetRowSubstitutions keeps the row's first
 * ids in a substitution holder, applies or reverts the requested ids, refreshes names and profile
 * fields, and recomputes PCE_PDS when a substitution is involved. copyRow and TransferNestItem
 * shift quantity from this row to a target row, the second also splitting a nest item and
 * renumbering its bar's ITM_ORD values. GetItemAutorisation builds an authorisation once per
 * argument set and reuses it afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace NormeLin.Plm.Nestdet
{
	public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading
	{
		public void SetNestDetRowSubstitutions(int? matId, int? prfId, Material_Table materialTable, bool isLoading = false)
		{
			// The holder is created once, seeded with MAT_ID and PRF_ID as they are at the first
			// call; an id that ToInt32 turns into -1 is stored as null.
			if (nestingSubstitutions == null)
				nestingSubstitutions = new NestDetRowNestingSubstitutions(
					MAT_ID.ToInt32(-1) == -1 ? (int?)null : MAT_ID.ToInt32(-1),
					PRF_ID.ToInt32(-1) == -1 ? (int?)null : PRF_ID.ToInt32(-1)
				);

			// Flags from before the new ids are OR-ed with those after, so the weight step at the
			// end runs both when a substitution is set and when one is cleared.
			var allreadyHasSubstitutions = HasSubstitutions();

			nestingSubstitutions.SetSubstitutions(matId, prfId);
			allreadyHasSubstitutions |= HasSubstitutions();

			Material_Row material = null;
			// A positive matId applies the substitute; null, zero or negative ids take the else
			// branch, which reverts.
			if (matId != null && matId > 0)
			{
				// MAT_NAM_ORI keeps the name shown before the swap only if the holder now reports
				// a material substitution; while loading, the stored original is left untouched.
				if (!isLoading)
					MAT_NAM_ORI = HasSubstitutions().HasFlag(NestdetSubstitutionType.Material) ? MAT_NAM : DBNull.Value;

				MAT_ID = matId;

				// If the id is not in materialTable, MAT_NAM keeps its old value and material
				// stays null, which skips the weight step.
				material = materialTable.FindPrimaryKey(matId);
				if (material != null)
					MAT_NAM = material.MAT_NAM;

				NotifyPropertyChanged(nameof(this.MAT_NAM));
			}
			else
			{
				if (!isLoading)
					MAT_NAM_ORI = DBNull.Value;

				// Reverts only when the ids differ: row MAT_ID 12 and holder MAT_ID 5 gives MAT_ID
				// 5 and its name, while equal ids only look the material up for the weight step.
				if (MAT_ID.ToInt32(-1) != nestingSubstitutions.MAT_ID.GetValueOrDefault(-1))
				{
					MAT_ID = nestingSubstitutions?.MAT_ID;

					material = materialTable.FindPrimaryKey(MAT_ID);
					if (material != null)
						MAT_NAM = material.MAT_NAM;

					NotifyPropertyChanged(nameof(this.MAT_NAM));
				}
				else
					material = materialTable.FindPrimaryKey(MAT_ID);
			}


			Profile_Row profile = null;
			Nestdet_Table nestdetTable = (Nestdet_Table)this.Table;

			// Same scheme as the material branch, except PRF_NAM is not written here; the block
			// after the branches copies it with the dimensions.
			if (prfId != null && prfId > 0)
			{
				if (!isLoading)
					PRF_NAM_ORI = HasSubstitutions().HasFlag(NestdetSubstitutionType.Profile) ? PRF_NAM : DBNull.Value;


				PRF_ID = prfId;

				profile = nestdetTable.ProfileTable.FindPrimaryKey(prfId);

				NotifyPropertyChanged(nameof(this.PRF_NAM));
			}
			else
			{
				if (!isLoading)
					PRF_NAM_ORI = DBNull.Value;

				if (PRF_ID.ToInt32(-1) != nestingSubstitutions.PRF_ID.GetValueOrDefault(-1))
				{
					PRF_ID = nestingSubstitutions?.PRF_ID;

					profile = nestdetTable.ProfileTable.FindPrimaryKey(PRF_ID);

					NotifyPropertyChanged(nameof(this.PRF_NAM));
				}
				else
					profile = nestdetTable.ProfileTable.FindPrimaryKey(PRF_ID);
			}

			// Profile fields are copied only when PRF_NAM is not DBNull and differs from the found
			// profile's name.
			if (profile != null && PRF_NAM != (object)DBNull.Value && !PRF_NAM.ToString().Equals(profile.PRF_NAM.ToString()))
			{
				PRF_NAM = profile.PRF_NAM;
				PRF_H = profile.PRF_H;
				PRF_A = profile.PRF_A;
				PRF_B = profile.PRF_B;
				PRF_CAT = profile.PRF_CAT;

				PRF_PDS = profile.PRF_PDS;
			}


			// With a Cam manager the weight call also passes true and the manager; missing length,
			// width or density count as 0.
			if (profile != null && material != null && allreadyHasSubstitutions != 0)
			{
				var camManager = this.GetManager().Cam;
				if (camManager != null)
					PCE_PDS = profile.GetWeight
						(
							PCE_LEN.ToDouble(0),
							PCE_WDT.ToDouble(0),
							material.MAT_DENS.ToDouble(0),
							true,
							cam: camManager
						);
				else
					PCE_PDS = profile.GetWeight
						(
							PCE_LEN.ToDouble(0),
							PCE_WDT.ToDouble(0),
							material.MAT_DENS.ToDouble(0)
						);
			}
		}

		/// <summary>
		/// Returns None before the first SetNestDetRowSubstitutions call, while no holder exists.
		/// </summary>
		public NestdetSubstitutionType HasSubstitutions() => this.nestingSubstitutions?.HasSubstitutions ?? NestdetSubstitutionType.None;

		void FillNestingInfo()
		{
			// Only the first part of the project structure is consulted.
			var cam = GetManager().GetCam3D(Cam3DUpdateLevel.Position);
			var part = cam.ProjectStructure.Parts.GetFirst();
			this.millingMacroNestingInfo = part.GetNestingAutorisation();
		}

		Nestdet_Row copyRow(object WS_ID, int QTY)
		{
			Nestdet_Row nestDet = null;
			// Matches the same NES_ID, DWG_ID, ASS_ID and PCE_ID, plus FAS_ID and JOB_ID when
			// Param.bPhase is set, and the requested WS_ID; missing numeric ids are written as 0.
			string whereClause = "" +
				"NES_ID=" + this.NES_ID?.ToString() +
				" AND DWG_ID=" + this.DWG_ID.ToInt32(0).ToString() +
				" AND ASS_ID=" + this.ASS_ID.ToInt32(0).ToString() +
				" AND PCE_ID=" + this.PCE_ID?.ToString()
			;
			if (Param.bPhase)
				whereClause += " AND FAS_ID=" + this.FAS_ID.ToInt32(0).ToString() + " AND JOB_ID=" + this.JOB_ID.ToInt32(0).ToString();

			whereClause += " AND WS_ID=" + WS_ID.ToInt32(0).ToString();


			var resultdt = this.Table.SelectDataRows(whereClause);
			// A matching row absorbs QTY; with no match, moving the whole quantity retags and
			// returns this row, and a partial move creates a new one. E.g. NED_QTY 10, QTY 4, no
			// match: this row keeps 6, a new row gets 4.
			if (resultdt != null && resultdt.Length != 0)
			{
				this.NED_QTY = this.NED_QTY.ToInt32(0) - QTY; // On reduit la quantité du nestdet de base
				nestDet = resultdt[0].ToSpRow<Nestdet_Row>();
				nestDet.NED_QTY = nestDet.NED_QTY.ToInt32(0) + QTY; // On incremente le New
			}
			else
			{
				if (this.NED_QTY.ToInt32(0) == QTY)
				{
					this.WS_ID = WS_ID;
					nestDet = this;
				}
				else
				{
					this.NED_QTY = this.NED_QTY.ToInt32(0) - QTY; // On reduit la quantité du nestdet de base
					nestDet = Nestdet_Factory.NewNestdetRowBase(this.Table as Nestdet_Table, this, WS_ID, QTY);
				}
			}

			return nestDet;
		}

		void TransferNestItem(NestItem_Row item, NestBar_Row bar, Nestdet_Row targetRow,
			NestItem_Table itemTable, ref int QTY)
		{
			// Whole item: BAR_QTY 2 and ITM_QTY 3 cover 6 pieces, so for QTY 8 the item and 6 of
			// QTY_USE move to targetRow and QTY returns as 2.
			if (bar.BAR_QTY.ToInt32(0) * item.ITM_QTY.ToInt32(0) <= QTY)
			{
				QTY -= item.ITM_QTY.ToInt32(0) * bar.BAR_QTY.ToInt32(0);

				this.QTY_USE = this.QTY_USE.ToInt32(0) - bar.BAR_QTY.ToInt32(0) * item.ITM_QTY.ToInt32(0);
				targetRow.QTY_USE = targetRow.QTY_USE.ToInt32(0) + item.ITM_QTY.ToInt32(0) * bar.BAR_QTY.ToInt32(0);
				item.NED_ID = targetRow.NED_ID;
				return;
			}

			// ITM_QTY counts per bar, so QTY is divided by BAR_QTY: with BAR_QTY 2, ITM_QTY 3 and
			// QTY 4 the source keeps 1 and the moved item gets 2.
			item.ITM_QTY = item.ITM_QTY.ToInt32(0) - QTY / bar.BAR_QTY.ToInt32(0);

			this.QTY_USE = this.QTY_USE.ToInt32(0) - QTY;

			int oldProgresIndex = Math.Abs(item.ITM_ORD.ToInt32(0));

			var rows = itemTable.SelectDataRows(string.Format("BAR_ID = {0}", bar.BAR_ID));

			// Writes each ITM_ORD on this bar back through the typed row as an integer, a missing
			// value becoming 0, before the filtered select below.
			for (int i = 0; i < rows.Length; i++)
			{
				var row = rows[i];
				row.ToSpRow<NestItem_Row>().ITM_ORD = row["ITM_ORD"].ToInt32(0);
			}

			// Items placed after the split item, by absolute ITM_ORD, move down one position.
			rows = itemTable.SelectDataRows(string.Format("" +
					"BAR_ID = {0} AND " +
					"ABS(ITM_ORD) > {1}",
					bar.BAR_ID, oldProgresIndex
			));

			for (int i = 0; i < rows.Length; i++)
			{
				var itemRow = rows[i].ToSpRow<NestItem_Row>();
				itemRow.ITM_ORD = itemRow.ITM_ORD.ToInt32(0) - 1;
			}

			targetRow.QTY_USE = targetRow.QTY_USE.ToInt32(0) + QTY;

			//On ajoute la nouvelle barre.
			var itemNewRow = new NestItem_Row(itemTable.GetTable());

			// The copy is taken before item's NED_ID, ITM_QTY and ITM_ORD change below, so it
			// keeps this row's NED_ID, the reduced quantity and the prior ITM_ORD.
			for (int j = 0; j < itemTable.GetTable().Columns.Count; j++)
				itemNewRow[itemTable.GetTable().Columns[j].ColumnName] = item[itemTable.GetTable().Columns[j].ColumnName];

			item.NED_ID = targetRow.NED_ID;
			item.ITM_QTY = QTY / bar.BAR_QTY.ToInt32(0);
			item.ITM_ORD = oldProgresIndex;
			// The original item row moves to the target with the split quantity and its old
			// position; the copy keeping the remaining pieces is handed to NewRow. QTY is then
			// fully consumed.
			itemTable.NewRow(itemNewRow);
			QTY = 0;
		}

		public ItemAutorisation GetItemAutorisation(
			bool r90 = false,
			ValvoNia.Base.Enums.NestingType nestingType = ValvoNia.Base.Enums.NestingType.Quantity,
			ValvoNia.Base.Enums.UManagement? uManagement = null,
			bool isPniOrigin = false,
			bool forceR90Enabled = false
		)
		{
			ItemAutorisation autorisation = null;
			// isPniOrigin is not part of the key, so a cached authorisation is returned whatever
			// isPniOrigin is passed.
			ItemAutorisatioArgs keyArgs = new ItemAutorisatioArgs(r90, uManagement, nestingType, forceR90Enabled);
			if (itemAutorisations.ContainsKey(keyArgs))
				return itemAutorisations[keyArgs];

			ItemAutorisationNestdet nestdetAutorisationData = new ItemAutorisationNestdet(this, WS_ID.ToInt32(0));
			var itemData = new ItemAutorisation((ItemAutorisationPartData)nestdetAutorisationData, WS_ID.ToInt32(0), keyArgs, isPniOrigin: isPniOrigin);
			// Caching happens only after Refresh succeeds, so a failed build is attempted again on
			// the next call.
			try
			{
				itemData.Refresh();
				itemAutorisations.Add(keyArgs, itemData);
				autorisation = itemData;
			}
			catch (Exception ex)
			{
				//Label para catch una excepción cuando el cam es null de forma repetida
				if (nestdetAutorisationData.Cam != null || ex.GetType() != typeof(NullReferenceException))
					throw ex;
				else
					throw new Exception($@"Error al encolar la pieza {NES_ID} con PCE_ID {PCE_ID}. El cam es null en múltiples ocasiones", ex);
			}

			return autorisation;
		}
	}
}
