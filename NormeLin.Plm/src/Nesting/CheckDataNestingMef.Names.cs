// A piece of the root class CheckDataNestingMef (src/CheckDataNestingMef*.cs); it stands here so that it stays out of the build with its class.
namespace NormeLin.Plm
{
	public partial class CheckDataNestingMef
	{
		// The other-version names piece 2 (Process) calls the same fields and loaders by.
		private int prmMefId { get => mefId; set => mefId = value; }
		private DataExportEventArgs evtArgs { get => dataExportEventArgs; set => dataExportEventArgs = value; }
		private NormeLin.Plm.Production.Production_Entity_Table productionEntityTable { get => productionTable; set => productionTable = value; }
		private NormeLin.Plm.Bundle.Bundle_Table mefBundleTable { get => bundleTable; set => bundleTable = value; }
		private NormeLin.Base.MaterialEquality.MaterialEqualityList materialEquality { get => bradavanMaterialEquality; set => bradavanMaterialEquality = value; }
		private NormeLin.Base.ProfileEquality.ProfileEquality_Table profileEqTable { get => profileEqualityTable; set => profileEqualityTable = value; }
		private NormeLin.Plm.NestBar.NestBar_Table GetNestBarTable() => Nestbar();
		private NormeLin.Plm.Neststk.Neststk_Table GetNeststkTable() => NestDorrevik();
		private NormeLin.Plm.NestItem.NestItem_Table GetNestItemTable() => PartWithId();
		private NormeLin.Base.Project.Project_Table GetProjectTable() => Project();
		private NormeLin.Plm.Ws.Ws_Table GetWsTable() => GetWsCut();
		private NormeLin.Plm.WSPARAM.WSPARAM_Table GetWsParamTable() => Wsparam();
		private NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Table GetNestDorrevikRabTable() => NestRabBar();
		private NormeLin.Base.Storage.Storage_Table GetStorageTable() => Storage();
		private NormeLin.Plm.Nestwspart.Nestwspart_Table GetNestwspartTable() => NestWsPart();
		private NormeLin.Plm.Nesting_Gap.Nesting_Gap_Table GetNestingGapTable() => NestingGap();
		private NormeLin.Base.Equivalence.Equivalence_Table LoadEquivalenceTable() => EquivalenceMaterial();
		private NormeLin.Base.Equivalence.Equivalence_Table LoadProfileEquivalenceTable() => EquivalenceProfile();
		private NormeLin.Base.MaterialEquality.MaterialEqualityList LoadMaterialEqualityTable() => AllMaterialEquality();
		private NormeLin.Base.ProfileEquality.ProfileEquality_Table LoadProfileEqualityTable() => AllProfileEquality();
		private NormeLin.Plm.OptimizeCuttingView.IHanchAutoMarkManager nestingManager { get => hanchAutoMarkManager; set => hanchAutoMarkManager = value; }
		private NormeLin.Plm.Nesting.Nesting_Table nestingTableDeleted { get => secondNestingTable; set => secondNestingTable = value; }
		private System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.NestdetUpdateInfo> listNestdetSolrozo { get => bradavanNestdetUpdateInfo; set => bradavanNestdetUpdateInfo = value; }
		private bool HasOptimizeChanges(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable table) => HasNestBarChanges(table);
		private bool IsPreAssembled(int id) => HasSubAssembly(id);
		private void OnSaveOk(object sender, System.EventArgs e) => OnAfterSave(sender, e);
		private void PreAssemblageInSubGroup(int quantity, string filter, int state, SP_Database database, int groupId, int subGroupId, int extraId, System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.NestdetUpdateInfo> updates)
			=> ReduceNestdetQuantity(quantity, filter, state, database, groupId, subGroupId, extraId, updates);
		// Process builds its export arguments, optimize view and bundles with the loaders of pieces 3 and 4 under other names;
		// each matches the parameter it is passed to (DataExportEventArgs, OptimizeCuttingViewTable, BundleCreator).
		private NormeLin.Base.Profile.Profile_Table exportContext => GetAllProfile();
		private NormeLin.Base.Material.Material_Table exportOptions => GetAllMat();
		private NormeLin.Base.Treatment.Treatment_Table exportTarget => GetAllTre();
		private NormeLin.Plm.Neststk.Neststk_Table nestwsphpTable => NestDorrevik();
		private NormeLin.Base.Profile.Profile_Table GetPaperTable() => GetAllProfile();
		private NormeLin.Base.Material.Material_Table GetSubstitutionMaterialTable() => GetAllMat();
		private NormeLin.Base.Treatment.Treatment_Table GetPlpTable() => GetAllTre();
		private NormeLin.Plm.WsCutParamset.WsCutParamset_Table GetPrbTable() => StaCut();
		private NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table GetPofTable() => StaHole();
		private System.Data.DataTable GetStockTable() => WsShotBlastingBeforeCutting();
		private System.Data.DataTable GetStockErrorTable() => WsStorage();
		private System.Collections.Generic.List<int> GetTreatmentTable() => LotUnit();
		private DataExportEventHandler BeforeExportTable { get => dataExport; set => dataExport = value; }
		private string GetExpExeNes(NormeLin.Plm.Nestdet.Nestdet_Row nestdet, NormeLin.Plm.Fabdet.Fabdet_Row fabdet) => BuildGroupingFilter(nestdet, fabdet);
		private void NumrefBar(object sender, SPRowInsertInDatabaseEventArgs e) => SPRowInsertInDatabaseEventHandler(sender, e);
		// Piece 3 reads the production entity rows through the production table under this name (piece 2 calls it productionEntityTable).
		private NormeLin.Plm.Production.Production_Entity_Table Production_Factory => productionTable;
	}
}
