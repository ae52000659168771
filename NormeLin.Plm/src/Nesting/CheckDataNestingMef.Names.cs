// A piece of the root class CheckDataNestingMef (src/CheckDataNestingMef*.cs); it stands here so that it stays out of the build with its class.
namespace NormeLin.Plm
{
	// The other-version names pieces 3 to 5 of this class call its fields and methods by; each forwards to the member it stands for (their types and uses match).
	public partial class CheckDataNestingMef
	{
		private SP_Database pc { get => Database; set => Database = value; }
		private int pd { get => mefId; set => mefId = value; }
		private NormeLin.Plm.Fabdet.Fabdet_Table ph { get => fabdetTable; set => fabdetTable = value; }
		private NormeLin.Plm.Nesting.Nesting_Table pi { get => nestingTable; set => nestingTable = value; }
		private NormeLin.Plm.Nestdet.Nestdet_Table pk { get => nestdetTable; set => nestdetTable = value; }
		private NormeLin.Plm.Nestdet_Ws_Tool.Nestdet_Ws_Tool_Table pm { get => nestdetWsToolTable; set => nestdetWsToolTable = value; }
		private System.Data.DataTable pn { get => feedBackBar; set => feedBackBar = value; }
		private System.Data.DataTable po { get => wayGrpWsCut; set => wayGrpWsCut = value; }
		private NormeLin.Plm.NestBar.NestBar_Table pp { get => nestBarTable; set => nestBarTable = value; }
		private NormeLin.Plm.NestItem.NestItem_Table pq { get => nestItemTable; set => nestItemTable = value; }
		private NormeLin.Plm.Neststk.Neststk_Table pr { get => neststkTable; set => neststkTable = value; }
		private NormeLin.Base.Project.Project_Table pt { get => projectTable; set => projectTable = value; }
		private NormeLin.Base.Equivalence.Equivalence_Table pu { get => equivalenceTable; set => equivalenceTable = value; }
		private NormeLin.Base.Equivalence.Equivalence_Table pv { get => secondEquivalenceTable; set => secondEquivalenceTable = value; }
		private NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Table py { get => bundleNestitemTable; set => bundleNestitemTable = value; }
		private System.Data.DataTable qb { get => profileTI; set => profileTI = value; }
		private System.Data.DataTable qc { get => dtWsShotBlastingBefore; set => dtWsShotBlastingBefore = value; }
		private System.Data.DataTable qd { get => dtWsShotBlastingAfter; set => dtWsShotBlastingAfter = value; }
		private NormeLin.Base.Storage.Storage_Table qe { get => storageTable; set => storageTable = value; }
		private System.Data.DataTable qf { get => dtStockageWsCut; set => dtStockageWsCut = value; }
		private System.Collections.Generic.List<int> qg { get => bradavanPaintingLotUnit; set => bradavanPaintingLotUnit = value; }
		private NormeLin.Plm.WSPARAM.WSPARAM_Table qh { get => wsParamTable; set => wsParamTable = value; }
		private NormeLin.Plm.Ws.Ws_Table qj { get => wsTable; set => wsTable = value; }
		private NormeLin.Base.Profile.Profile_Table qk { get => profileTable; set => profileTable = value; }
		private NormeLin.Base.Material.Material_Table ql { get => materialTable; set => materialTable = value; }
		private NormeLin.Base.Treatment.Treatment_Table qm { get => treatmentTable; set => treatmentTable = value; }
		private NormeLin.Plm.WsCutParamset.WsCutParamset_Table qn { get => wsCutParamSetTable; set => wsCutParamSetTable = value; }
		private NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table qo { get => wsHoleParamSetTable; set => wsHoleParamSetTable = value; }
		private NormeLin.Base.ProfileEquality.ProfileEquality_Table qp { get => profileEqualityTable; set => profileEqualityTable = value; }
		private NormeLin.Base.MaterialEquality.MaterialEqualityList qq { get => bradavanMaterialEquality; set => bradavanMaterialEquality = value; }
		private NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Table qr { get => nestDorrevikRabTable; set => nestDorrevikRabTable = value; }
		private NormeLin.Plm.Nestwspart.Nestwspart_Table qs { get => nestwspartTable; set => nestwspartTable = value; }
		private NormeLin.Plm.Nesting_Status_Evol.Nesting_Status_Evol_Table qt { get => nestingStatusEvolTable; set => nestingStatusEvolTable = value; }
		private NormeLin.Plm.Nesting_Gap.Nesting_Gap_Table qu { get => nestingGapTable; set => nestingGapTable = value; }
		private NormeLin.Plm.PartTool.PartTool_Table rc { get => partToolTable; set => partToolTable = value; }
		private System.Collections.Generic.List<int> re { get => bradavanMef; set => bradavanMef = value; }
		private int rh { get => lnkIdExport; set => lnkIdExport = value; }
		private DataExportEventHandler rj { get => dataExport; set => dataExport = value; }
		private DataExportEventArgs rk { get => dataExportEventArgs; set => dataExportEventArgs = value; }
		private System.Collections.Generic.Dictionary<int, bool> rm { get => mefFlags; set => mefFlags = value; }
		private NormeLin.Plm.SubAssembly.SubAssembly_Table rn { get => subAssemblyTable; set => subAssemblyTable = value; }

		private NormeLin.Plm.NestBar.NestBar_Table td() => Nestbar();
		private NormeLin.Plm.NestItem.NestItem_Table te() => PartWithId();
		private string ry(NormeLin.Plm.Nestdet.Nestdet_Row nestdet, NormeLin.Plm.Fabdet.Fabdet_Row fabdet) => BuildGroupingFilter(nestdet, fabdet);
		// The other-version names piece 2 (Process) calls the same fields and loaders by.
		private SP_Database dbc { get => Database; set => Database = value; }
		private int prmMefId { get => mefId; set => mefId = value; }
		private DataExportEventArgs evtArgs { get => dataExportEventArgs; set => dataExportEventArgs = value; }
		private NormeLin.Plm.Part.Part_Table qty { get => partTable; set => partTable = value; }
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
