// Members of the main packaging screen's manager (FormMainPackagingManager) that no piece holds, written from their
// callers in the pieces.
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager
    {
        /// <summary>
        /// The constructor the two public ones chain to (: this()). No piece shows what it set up; the tables, locks and
        /// progress monitor are made where the pieces make them.
        /// </summary>
        public FormMainPackagingManager()
        {
        }

        // Fields of the other-version pieces (.LoadingFabJobs, .PlmFormInterface_OnBeforeDataRequired, .LockPackages, .refreshForm) that no piece of this version declares; nothing sets
        // them, so they keep their defaults (ids -1: none given).
        int fabJobId = -1;
        bool isReleasing;
        NormeLin.Plm.Fabjob.Fabjob_Table spComJobNameId;
        int pendingFabJobId = -1;
        bool isPackagesChanged;
        bool isShippingChanged;
        bool isRemovingCompositions;
        int count;
        int pkgId = -1;
        bool _partsFilterOnSelectedAssemblyWithLastPackageQty;
        int _mefId = -1;
        int _generalAssemblyPackageQtyForAssembliesProduct = -1;
        NormeLin.Base.Lock.LockRequete _lock;
        System.Action _threadResultInProgress;
        System.Action _threadResultReturns;
        System.Action _threadResultFinish;
        System.Threading.Thread _threadResult;
        bool isLogLoaded;
        bool isChanged;
        bool isChangedPrm;
        bool isChangedPli;
        bool isLoading;
        bool is2D;
        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table PackageCmPartLinkView_Table;
        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table PackageCmPartView_Table;

        /// <summary>The bar-code input button: opens the scanning dialog (ScanningBarCodeInput).</summary>
        private void BtnBarCodeInput_Click(object sender, System.EventArgs e)
        {
            ScanningBarCodeInput();
        }

        /// <summary>
        /// End of the package recount LockPackages starts: puts back what it suspended for the run (the bindings, the
        /// package table's column-change handler and the level menu).
        /// </summary>
        private void PackageControl_Completed(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SuspendBindingNormeLinBase = false;
            if (_packageTable != null)
                _packageTable.RowDataColumnChange += PackageTable_RowDataColumnChange;
            ControlMenuSPageLevel(true);
        }

        /// <summary>The saved camera attribute as text (null or empty: nothing saved), as ReloadCameraPosition reads it.</summary>
        private static string _ConvertToString(object value)
        {
            return System.Convert.ToString(value);
        }

        // Routines the pieces call and no piece of this version holds: declared, they throw.
        private void InitializeFormData()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.InitializeFormData: no piece holds its body");
        }

        private bool IsRowValid(NormeLin.Plm.Ship.Package.Package_Row row)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.IsRowValid: no piece holds its body");
        }

        private void ReloadPackageGrid()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ReloadPackageGrid: no piece holds its body");
        }

        private void UpdateForCloseSubForm(int idPackage)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateForCloseSubForm: no piece holds its body");
        }

        private void FreeMemory()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.FreeMemory: no piece holds its body");
        }

        private void CreateAndRefresh()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.CreateAndRefresh: no piece holds its body");
        }

        private void ResetPackageSelection()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ResetPackageSelection: no piece holds its body");
        }

        private bool CurrentRowIsMatching(int id)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.CurrentRowIsMatching: no piece holds its body");
        }

        private void SetForCurrentRow()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetForCurrentRow: no piece holds its body");
        }

        private void SetFabJobVal(int id)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetFabJobVal: no piece holds its body");
        }

        private void UpdateMainPackages()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateMainPackages: no piece holds its body");
        }

        private int GetWorkId()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.GetWorkId: no piece holds its body");
        }

        private void SetPackageVal(int id)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetPackageVal: no piece holds its body");
        }

        private void UpdatePackagesScreen()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdatePackagesScreen: no piece holds its body");
        }

        private NormeLin.Plm.Ship.PackageDet.PackageDet_Table GetCompositions(bool update)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.GetCompositions: no piece holds its body");
        }

        private void NewComposition()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.NewComposition: no piece holds its body");
        }

        private void UpdateScreen()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateScreen: no piece holds its body");
        }

        private void ValidateQty()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ValidateQty: no piece holds its body");
        }

        private void UpdateComDepAndNumOgre()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateComDepAndNumOgre: no piece holds its body");
        }

        private void UpdateCompositionsScreen()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateCompositionsScreen: no piece holds its body");
        }

        private void UpdateAssembliesScreen()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateAssembliesScreen: no piece holds its body");
        }

        private void UpdateFromCar()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateFromCar: no piece holds its body");
        }

        private void UpdateTabPadanne()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateTabPadanne: no piece holds its body");
        }

        private void ResetWaitCursor()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ResetWaitCursor: no piece holds its body");
        }

        private void RefreshPlmDetEditingControl(bool force)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshPlmDetEditingControl: no piece holds its body");
        }

        private void RefreshPlmAdrView()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshPlmAdrView: no piece holds its body");
        }

        private bool SetQuantityRoutine()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetQuantityRoutine: no piece holds its body");
        }

        private bool UpdateGUIRoutine(ElnoRa.SP_DataGridViewX dgvSource)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdateGUIRoutine: no piece holds its body");
        }

        private void PackageNumberControl(NormeLin.Plm.Ship.Package.Package_Row row)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.PackageNumberControl: no piece holds its body");
        }

        private void ControlPackage()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ControlPackage: no piece holds its body");
        }

        private bool IsPermissionLGTAvTechFunction()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.IsPermissionLGTAvTechFunction: no piece holds its body");
        }

        private bool IsPermissionLGTAvMecFunction()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.IsPermissionLGTAvMecFunction: no piece holds its body");
        }

        private void ControlMenuComposition()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ControlMenuComposition: no piece holds its body");
        }

        private int GetQuantityJob()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.GetQuantityJob: no piece holds its body");
        }

        private bool IsComponentOfAssembly(NormeLin.Plm.Ship.PackageDet.PackageDet_Row part, NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row assembly)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.IsComponentOfAssembly: no piece holds its body");
        }

        private void UpdatePackageRowStatus(NormeLin.Plm.Ship.Package.Package_Row row, FormSetEmp formSetEmp)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.UpdatePackageRowStatus: no piece holds its body");
        }

        private void RefreshDGVPackageComposition()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshDGVPackageComposition: no piece holds its body");
        }

        private void SetFilterComponentQty()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetFilterComponentQty: no piece holds its body");
        }

        private void SetFilterPackageDetailFabJobTable()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetFilterPackageDetailFabJobTable: no piece holds its body");
        }

        private void AddProjectFilter(ref string filter)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.AddProjectFilter: no piece holds its body");
        }

        private void AddMefFilter(ref string filter)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.AddMefFilter: no piece holds its body");
        }

        private int GetMefWsId()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.GetMefWsId: no piece holds its body");
        }

        private void refreshCurrentStackToLevel()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.refreshCurrentStackToLevel: no piece holds its body");
        }

        private void refreshRibbon(bool enabled)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.refreshRibbon: no piece holds its body");
        }

        private bool rightTopIsEnabled()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.rightTopIsEnabled: no piece holds its body");
        }

        private void RefreshPackagingLayout()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshPackagingLayout: no piece holds its body");
        }

        private void RefreshDrawingData()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshDrawingData: no piece holds its body");
        }

        private void RefreshStateFilterSelection()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.RefreshStateFilterSelection: no piece holds its body");
        }

        private void ApplyDocumentStateFilter()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ApplyDocumentStateFilter: no piece holds its body");
        }

        private void BeginUpdateView()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.BeginUpdateView: no piece holds its body");
        }

        private void LockOpenTable()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.LockOpenTable: no piece holds its body");
        }

        private void LoadPackageTable()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.LoadPackageTable: no piece holds its body");
        }

        private void ResetCompositionView()
        {
            throw new System.NotImplementedException("FormMainPackagingManager.ResetCompositionView: no piece holds its body");
        }

        private void SetTitle(bool update)
        {
            throw new System.NotImplementedException("FormMainPackagingManager.SetTitle: no piece holds its body");
        }

        // The filter formats UpdateTableAfterOperatiorOnPackage and UpdateArticleTableAfterOperatiorOnPackage build their
        // row filters from; their texts are in no piece: each read throws.
        private static string FILTER_MODIFY_ORDER => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_3TH => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_3TH: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_NO3TH => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_NO3TH: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_OPE => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_OPE: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_NOOPE => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_NOOPE: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_SUB => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_SUB: its text is in no piece");
        private static string FILTER_MODIFY_ORDER_END => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ORDER_END: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_3TH => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_3TH: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_NO3TH => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_NO3TH: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_OPE => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_OPE: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_NOOPE => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_NOOPE: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_SUB => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_SUB: its text is in no piece");
        private static string FILTER_MODIFY_ARTICLE_END => throw new System.NotImplementedException("FormMainPackagingManager.FILTER_MODIFY_ARTICLE_END: its text is in no piece");

        // The configuration attribute names the camera position is saved and read under; their texts are in no piece.
        private string PARAM_VISUALISATION => throw new System.NotImplementedException("FormMainPackagingManager.PARAM_VISUALISATION: its text is in no piece");
        private string PARAM_CAMERA => throw new System.NotImplementedException("FormMainPackagingManager.PARAM_CAMERA: its text is in no piece");

        /// <summary>The screen's interface state the main piece keeps (_uiState); no piece reads it or shows a member.</summary>
        private sealed class uq
        {
        }

        /// <summary>The closure of addComponentsToPackage (.sagCaptiomForm): the manager and the net/gross weight deltas its rows add up.</summary>
        private sealed class va
        {
            internal FormMainPackagingManager sal;
            internal double netWgtDelta;
            internal double grossWgtDelta;
        }

        /// <summary>The per-row closure of addComponentsToPackage (.sagCaptiomForm): its outer closure and the row.</summary>
        private sealed class vb
        {
            internal va sam;
            internal NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row pcvRow;

            /// <summary>The row's work run on the form's thread when solving; no piece shows its body, so it throws.</summary>
            internal void san()
            {
                throw new System.NotImplementedException("FormMainPackagingManager.vb.san: the closure's body is in no piece");
            }
        }
    }
}
