/*
 * Lazily loads and caches, for one mefId, the tables that the nesting data check reads. Each
 * accessor checks its backing field, fetches from a factory on the first call, and returns the
 * same instance afterwards. Tables taken for the current company keep the company ID that was
 * current at the first call. Tables added to Database also get relations to tables that are
 * already loaded. NestRabBar, NestWsPart, NestingGap and the bundle load in PartWithId read
 * neststkTable or nestingTable straight from the field, so those tables must be loaded before
 * these calls.
 */
using Core = ValvoNia;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;

namespace NormeLin.Plm
{
	public partial class CheckDataNestingMef
	{
		/// <summary>
		/// The NEST_ID relation to nestBarTable is added here only if the bars are already loaded;
		/// otherwise Nestbar adds the same relation when it loads. Either way the relation is
		/// registered once, whichever table loads first.
		/// </summary>
		private Neststk_Table NestDorrevik()
		{
			if (neststkTable == null)
			{
				neststkTable = Neststk_Factory.GetByMefId(mefId);
				this.Database.Add(neststkTable);
				bool flag = this.nestBarTable != null;
				if (flag)
				{
					this.Database.AddDependency(nestBarTable, new[] { "NEST_ID" }, neststkTable, new[] { "NEST_ID" }, "NestBarNestDorrevik");
				}
			}
			return neststkTable;
		}

		/// <summary>
		/// Project() runs first so that projectTable is filled before it is read directly. Material
		/// equivalences are fetched only when at least one project row has EQUIV_MATERIAL = 1. In
		/// every other case, including a null factory result, an empty table is cached, so the
		/// field is non-null after the first call and the query is not repeated.
		/// </summary>
		private Equivalence_Table EquivalenceMaterial()
		{
			if (this.equivalenceTable == null)
			{
				if (Project().Count > 0)
				{
					DataRow[] rows = projectTable.SelectDataRows("EQUIV_MATERIAL = 1");
					if (rows != null && rows.Length != 0)
					{
						equivalenceTable = Equivalence_Factory.GetEquivMaterialForFabjob(mefId, null);
					}
				}
				if (this.equivalenceTable == null)
				{
					equivalenceTable = Equivalence_Factory.GetTableEmpty();
				}
			}
			return this.equivalenceTable;
		}

		/// <summary>
		/// Same scheme as EquivalenceMaterial, driven by the EQUIV_PROFILE flag. It fills its own
		/// field, so material and profile equivalences are cached separately.
		/// </summary>
		private Equivalence_Table EquivalenceProfile()
		{
			if (this.secondEquivalenceTable == null)
			{
				if (Project().Count > 0)
				{
					DataRow[] rows = projectTable.SelectDataRows("EQUIV_PROFILE = 1");
					if (rows != null && rows.Length != 0)
					{
						secondEquivalenceTable = Equivalence_Factory.GetEquivProfileForFabjob(mefId, null);
					}
				}
				if (this.secondEquivalenceTable == null)
				{
					secondEquivalenceTable = Equivalence_Factory.GetTableEmpty();
				}
			}
			return this.secondEquivalenceTable;
		}

		private NestBar_Table Nestbar()
		{
			if (nestBarTable == null)
			{
				// The bundle flag is true when the company has at least one storage row. For
				// example, zero storage rows pass false. Storage() caches its table as a side
				// effect.
				nestBarTable = NestBar_Factory.GetByMefIdBundle(mefId, Storage().Count > 0);
				this.Database.Add(nestBarTable);
				bool flag3 = this.neststkTable != null;
				if (flag3)
				{
					this.Database.AddDependency(nestBarTable, new[] { "NEST_ID" }, neststkTable, new[] { "NEST_ID" }, "NestBarNestDorrevik");
				}
				// Item rows point at bars through two columns, MEF_ID and BAR_MEF_ID, and both are
				// tied to the bar MEF_ID. These pairs mirror the ones PartWithId adds when the
				// items load first.
				bool flag4 = this.nestItemTable != null;
				if (flag4)
				{
					this.Database.AddDependency(nestItemTable, new[] { "MEF_ID" }, nestBarTable, new[] { "MEF_ID" }, "NestItemNestBar");
					this.Database.AddDependency(nestItemTable, new[] { "BAR_MEF_ID" }, nestBarTable, new[] { "MEF_ID" }, "NestItemNestBarMef");
				}
			}
			return nestBarTable;
		}

		/// <summary>
		/// The items are loaded with their piece IDs. Relations to bars and nest details are added
		/// only for tables already present. Bundle items depend on both the nesting table and this
		/// item table.
		/// </summary>
		private NestItem_Table PartWithId()
		{
			if (nestItemTable == null)
			{
				this.nestItemTable = NestItem_Factory.GetByMefIdWithPceId(this.mefId);
				this.Database.Add(nestItemTable);
				bool flag = this.nestBarTable != null;
				if (flag)
				{
					this.Database.AddDependency(nestItemTable, new[] { "MEF_ID" }, nestBarTable, new[] { "MEF_ID" }, "NestItemNestBar");
					this.Database.AddDependency(nestItemTable, new[] { "BAR_MEF_ID" }, nestBarTable, new[] { "MEF_ID" }, "NestItemNestBarMef");
				}
				bool flag2 = this.nestdetTable != null;
				if (flag2)
				{
					this.Database.AddDependency(nestItemTable, new[] { "NESTING_ID" }, nestdetTable, new[] { "NESTING_ID" }, "NestItemNestDet");
				}
				// Bundle items are needed only when at least one shot-blasting-after-cutting
				// workstation exists. The call also caches that workstation table.
				bool flag4 = WsShotBlastingAfterCutting().Rows.Count > 0;
				if (flag4)
				{
					if (bundleNestitemTable == null)
					{
						this.bundleNestitemTable = Bundle_Nestitem_Factory.GetByMefId(this.mefId);
						this.Database.Add(bundleNestitemTable);
						this.Database.AddDependency(bundleNestitemTable, new[] { "NESTING_ID" }, nestingTable, new[] { "NESTING_ID" }, "BundleNestItemNesting");
						// The link to the item rows uses the composite key MEF_ID, BAR_NUM and
						// ITEM_NUM, and it is registered with an empty relation name.
						this.Database.AddDependency(bundleNestitemTable, new[] { "MEF_ID", "BAR_NUM", "ITEM_NUM" },
							               nestItemTable, new[] { "MEF_ID", "BAR_NUM", "ITEM_NUM" }, "");
					}
				}
			}
			return nestItemTable;
		}

		private DataTable WsCutForGroupingCutty()
		{
			if (this.wayGrpWsCut == null)
			{
				this.wayGrpWsCut = Grp_Ws_Way.Grp_Ws_Way_Factory.GetWsCutForGrp(CurrentCompany.ID, NestingType.PuzzlePipe);
			}

			return this.wayGrpWsCut;
		}

		/// <summary>
		/// The project equivalence status is read for the whole bradavanMef list when that list is
		/// set. Otherwise a one-element list holding mefId is used.
		/// </summary>
		private Project_Table Project()
		{
			if (this.projectTable == null)
			{
				if (bradavanMef != null)
				{
					projectTable = Project_Factory.GetProjectEquivStatusForListMef(bradavanMef);
				}
				else
				{
					projectTable = Project_Factory.GetProjectEquivStatusForListMef(new List<int> { this.mefId });
				}
			}
			return this.projectTable;
		}

		private DataTable CorrespondanceTAndI()
		{
			if (this.profileTI == null)
			{
				profileTI = Profile_Factory.GetCorrespondanceTAndI(null);
			}
			return this.profileTI;
		}

		private PartTool_Table StaCutOutline()
		{
			if (this.partToolTable == null)
			{
				partToolTable = PartTool_Factory.ActivePartToolCutOutlineByMef(this.mefId);
			}
			return this.partToolTable;
		}

		private WSPARAM_Table Wsparam()
		{
			if (this.wsParamTable == null)
			{
				this.wsParamTable = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, NestingType.PuzzlePipe);
			}
			return wsParamTable;
		}

		private Ws_Table GetWsCut()
		{
			if (this.wsTable == null)
			{
				this.wsTable = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.PuzzlePipe);
			}
			return wsTable;
		}

		private Profile_Table GetAllProfile()
		{
			if (this.profileTable == null)
			{
				profileTable = Profile_Factory.GetAll();
			}
			return this.profileTable;
		}

		private Material_Table GetAllMat()
		{
			if (this.materialTable == null)
			{
				materialTable = Material_Factory.GetAll();
			}
			return this.materialTable;
		}

		private Treatment_Table GetAllTre()
		{
			if (this.treatmentTable == null)
			{
				treatmentTable = Treatment_Factory.GetAll();
			}
			return this.treatmentTable;
		}

		private DataTable WsShotBlastingBeforeCutting()
		{
			if (this.dtWsShotBlastingBefore == null)
			{
				this.dtWsShotBlastingBefore = Ws_Factory.GetShotBlastingBeforeCutting(null);
			}
			return this.dtWsShotBlastingBefore;
		}

		private DataTable WsShotBlastingAfterCutting()
		{
			if (this.dtWsShotBlastingAfter == null)
			{
				this.dtWsShotBlastingAfter = Ws_Factory.GetShotBlastingAfterCutting();
			}
			return this.dtWsShotBlastingAfter;
		}

		private Storage_Table Storage()
		{
			if (this.storageTable == null)
			{
				storageTable = Storage_Factory.GetForCompany(CurrentCompany.ID);
			}
			return storageTable;
		}

		/// <summary>
		/// This returns null when the company has no storage rows. Because the field then stays
		/// null, the storage count is checked again on each call, but the storage table itself is
		/// fetched only once.
		/// </summary>
		private DataTable WsStorage()
		{
			if (this.dtStockageWsCut == null)
			{ // if storage are defined
				if (this.Storage().Count > 0)
				{
					this.dtStockageWsCut = Ws_Factory.GetStorageForWsCut();
				}
			}
			return dtStockageWsCut;
		}

		private DataTable FeedBackBarForCompany()
		{
			// The module check guards only the fetch. Without the ProductionManager feature the
			// method returns null unless the field was filled earlier.
			if (Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
			{
				if (this.feedBackBar == null)
				{
					feedBackBar = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetFeedBackBarForCompany(CurrentCompany.ID);
				}
			}
			return feedBackBar;
		}

		private List<int> LotUnit()
		{
			if (this.bradavanPaintingLotUnit == null)
			{
				NormeLin.Base.Painting.Painting_Table paintTable = Painting_Factory.GetAll();
				// A null painting table yields an empty list, so callers can enumerate the result
				// without a null check in that case.
				if (paintTable != null)
				{
					bradavanPaintingLotUnit = paintTable.GetLotUnit();
				}
				else
				{
					bradavanPaintingLotUnit = new List<int>();
				}
			}
			return this.bradavanPaintingLotUnit;
		}

		private WsCutParamset_Table StaCut()
		{
			if (this.wsCutParamSetTable == null)
			{
				wsCutParamSetTable = WsCutParamset_Factory.GetAll();
			}
			return wsCutParamSetTable;
		}

		private WsHoleParamset_Table StaHole()
		{
			if (this.wsHoleParamSetTable == null)
			{
				wsHoleParamSetTable = WsHoleParamset_Factory.GetAll();
			}
			return this.wsHoleParamSetTable;
		}

		private ProfileEquality_Table AllProfileEquality()
		{
			if (this.profileEqualityTable == null)
			{
				profileEqualityTable = ProfileEquality_Factory.GetAll();
			}
			return this.profileEqualityTable;
		}

		private MaterialEqualityList AllMaterialEquality()
		{
			if (this.bradavanMaterialEquality == null)
			{
				// The factory rows are wrapped in a MaterialEqualityList once. Later calls reuse
				// that wrapper rather than building a new one.
				bradavanMaterialEquality = new MaterialEqualityList(MaterialEquality_Factory.GetAll());
			}
			return this.bradavanMaterialEquality;
		}

		/// <summary>
		/// Handles rows as they are inserted into the database. For NestBarRowPart rows, the bar ID
		/// is copied into PCE_NAM of the linked part row, so the part is named after its bar. Other
		/// row types pass through unchanged.
		/// </summary>
		private void SPRowInsertInDatabaseEventHandler(object sender, SPRowInsertInDatabaseEventArgs e)
		{
			NestBarRowPart row = e.Row as NestBarRowPart;
			if (row != null)
			{
				row.PartRow.PCE_NAM = row.BAR_ID;
			}
		}

		private NestDorrevikRab_Table NestRabBar()
		{
			if (this.nestDorrevikRabTable == null)
			{
				this.nestDorrevikRabTable = NestDorrevikRab_Factory.GetByMefId(this.mefId, null);
				this.Database.Add(this.nestDorrevikRabTable);
				// Assumes the stock table pr is already loaded; call NestDorrevik before this.
				this.Database.AddDependency(nestDorrevikRabTable, new[] { "ID" }, neststkTable, new[] { "ID" }, "RabBarNestDorrevik");
			}
			return this.nestDorrevikRabTable;
		}

		/// <summary>
		/// The workstation parts are related to nestingTable on NESTING_ID. That field is read
		/// without being loaded here, so it must already be set.
		/// </summary>
		private Nestwspart_Table NestWsPart()
		{
			if (this.nestwspartTable == null)
			{
				this.nestwspartTable = Nestwspart_Factory.GetByMefId(this.mefId);
				Database.Add(this.nestwspartTable);
				this.Database.AddDependency(nestwspartTable, new[] { "NESTING_ID" }, nestingTable, new[] { "NESTING_ID" }, "NestWsPartNesting");
			}
			return this.nestwspartTable;
		}

		/// <summary>
		/// The gaps are related to nestingTable on NESTING_ID in the same way, so nestingTable must
		/// also be loaded before this is called.
		/// </summary>
		private Nesting_Gap_Table NestingGap()
		{
			if (this.nestingGapTable == null)
			{
				this.nestingGapTable = Nesting_Gap_Factory.GetByMefId(this.mefId);
				this.Database.Add(this.nestingGapTable);
				this.Database.AddDependency(nestingGapTable, new[] { "NESTING_ID" }, nestingTable, new[] { "NESTING_ID" }, "NestingGapNesting");
			}
			return this.nestingGapTable;
		}
	}
}
