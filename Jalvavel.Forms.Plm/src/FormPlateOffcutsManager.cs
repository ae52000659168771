/*
 * Manages a grid of plate offcuts, or of bar offcuts when the bar flag is set, for one company
 * whose id Open parses from the key, optionally narrowed to a nesting id given at construction.
 * FormVisible starts the grid's auto-load. The load events detach the binding handlers, swap the
 * loaded table into the form database and reattach them. After that, current-row changes drive the
 * 3D preview and the delete permission. Toolbar handlers send the current or selected offcuts to
 * the drafter for edition, rotation, export or creation, rebuild geometry from their .dpr files
 * and change status. Inventory goes through a link import or, with the stock service, through an
 * inventory mode whose save BeforeSave redirects, and lookup tables are loaded lazily into fields
 * these paths share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Inventory;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Param;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.PlateScrap;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Storage;
using NormeLin.Base.Tracking;
using NormeLin.Base.Treatment;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Nesting.Actcut;
using ZalneBex.Stock;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Met;
using static ValvoNia.Base.Traduction;
using MessageBox = ElnoRa.MessageBox;
using OffcutDir = NormeLin.Plm.PlateOffcutDir;
using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;
using Math = System.Math;
using Action = System.Action;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPlateOffcutsManager : FormStandardManager<FormPlateOffcuts>
    {
        #region Fields

        /// <summary>
        /// Company id parsed from the key in Open. It scopes the scrap table, the offcut load, the
        /// inventory and tracking checks of the inventory save, and the company query used by the
        /// location column when a row has no storage.
        /// </summary>
        private int m_CpyId;
        /// <summary>
        /// Set only by the three-argument constructor and zero otherwise. When positive, it is
        /// passed to the plate offcut loader and appended to the tab text, so 42 adds " [42]". The
        /// bar offcut loader never receives it.
        /// </summary>
        private int m_NesId;
        /// <summary>
        /// Both name fonts are built together from the first name cell that gets formatted, then
        /// reused for every later name cell. Later changes to the grid's base font do not reach
        /// them.
        /// </summary>
        private Font m_ItalicNameFont = null;
        private Font m_BoldNameFont = null;
        /// <summary>
        /// Readonly key under which the preview options are saved to and loaded from local
        /// settings, and under which the preview configuration string is kept in SpConfiguration.
        /// Load and save must use the same key for a layout to come back.
        /// </summary>
        private readonly string m_StorageName;
        /// <summary>
        /// Filled in FormVisible and read in BeforeClose to detach the visibility handler.
        /// BeforeClose therefore checks it for null, which covers a form that closes before being
        /// shown.
        /// </summary>
        private SpDockingExtenderProperties m_PreviewDockingProperties;
        /// <summary>
        /// Offcut table currently bound to the grid. It stays null until the first load completes
        /// and is replaced on every reload, so handlers that can run earlier test it for null.
        /// Temporary SP_Database instances add it before they save.
        /// </summary>
        private PlateOffcut_Table m_PlateOffcutDt = null;
        /// <summary>
        /// Row behind the binding source's current item, set in BsOffcuts_CurrentItemChanged and
        /// after a successful creation. The drafter, status and cell-edit handlers act on this row
        /// rather than on the grid selection.
        /// </summary>
        private PlateOffcut_Row m_CurrentPofCutRow = null;
        private PlateScrap_Table m_PlateScrapDt = null;
        /// <summary>
        /// A single parameter row cached by GetParamRow for the current company's "OPT_OPE_NUM"
        /// parameter. Its PRM_N serves as the link id for the inventory import and as the argument
        /// of the stock refresh dialog.
        /// </summary>
        private Param_Row m_ParamDt = null;
        /// <summary>
        /// Profiles of the categories chosen in GetProfileTable: plate categories, or profile
        /// categories for bar offcuts. Offcut creation adds new profiles to it, the inventory
        /// preparation searches it by PRF_A, and weight recalculation looks profiles up in it.
        /// </summary>
        private Profile_Table m_ProfileDt = null;
        /// <summary>
        /// Every profile, loaded on demand by GetProfileAllTable and handed only to the stock
        /// refresh dialog.
        /// </summary>
        private Profile_Table m_ProfileAllDt = null;
        private Material_Table m_MaterialDt = null;
        private Material_Cod_Table m_MaterialCodDt = null;
        private Treatment_Table m_TreatmentDt = null;
        /// <summary>
        /// The workstation, parameter-set, length, storage and location tables from here down are
        /// filled lazily, mostly by LoadWorkstationTables. The workstation and
        /// workstation-parameter tables are queried for the bar nesting type.
        /// </summary>
        private Ws_Table m_WsTable = null;
        private WsCutParamset_Table m_WsCutParamSetTable = null;
        private WsHoleParamset_Table m_WsHoleParamSetTable = null;
        private WSPARAM_Table m_WsParamTable = null;
        private ProfileBizLength_Table m_ProfileBizLengthTable = null;
        private PlateBizLen_Table m_PlateBizLenTable = null;
        private Storage_Table m_StorageTable = null;
        private Location_Table m_LocationTable = null;
        private Material_Cod_Mat_Table m_MaterialCodMat_Table = null;
        private Unite m_Unit;
        /// <summary>
        /// Becomes true once SetupDrafterContext has set the drafter context with a cut or bending
        /// workstation, after which later drafter actions skip the workstation query.
        /// </summary>
        private bool m_WorkStationDetected = false;
        /// <summary>
        /// Used-quantity column. Its MinValue is reset before each edit from the row's current
        /// value, so the limit follows the row being edited.
        /// </summary>
        private IntegerInputColumn m_UsedQtyColumn;
        /// <summary>
        /// Location column, created only with the stock service and only when the company has
        /// locations. Its query is rebuilt each time the cell is entered, based on the row's
        /// storage.
        /// </summary>
        private DbSearchTextBoxColumn m_WsLocation;
        private static DbDataAdapter m_MaterialAdapter;
        /// <summary>
        /// Profile column kept so that its Index can identify profile edits in CellBeginEdit and
        /// CellEndEdit.
        /// </summary>
        private DbSearchTextBoxColumn m_Profile;
        /// <summary>
        /// Filled together with m_ProfileDt in GetProfileTable. GetProfileRequest reads it, so
        /// GetProfileTable must have run before a profile cell is edited.
        /// </summary>
        private Profile_Category[] m_CategoriesPlate;
        private double m_MaterialDensity = 0;
        /// <summary>
        /// Names of deleted offcuts gathered in BeforeSave and sent to the drafter in AfterSave. It
        /// stays null until a save with deleted rows happens under that drafter version.
        /// </summary>
        private List<string> offcutNamesToUnselect;
        /// <summary>
        /// True while the stock-service inventory mode is on. It selects the BeforeSave branch, is
        /// passed to the plate offcut loader, and changes how Refresh treats pending edits.
        /// </summary>
        private bool isInMultipleSelection = false;
        private readonly bool isRemarkReadOnly;
        /// <summary>
        /// When true, inventory goes through the stock service, and the inventory-quantity, storage
        /// and location columns are built hidden.
        /// </summary>
        private readonly bool useStockManager;
        private BackendApiCallerStockMgr backendApiCallerStockMgr;
        /// <summary>
        /// Switches the form between plate and bar offcuts. It selects the loader, the profile
        /// categories and the columns, hides the preview, blocks creation and grid editing, and
        /// skips the drafter deletion step on save.
        /// </summary>
        private bool m_BarOffcuts = false;

        #endregion

        #region Properties

        /// <summary>
        /// Read when the remark column is built and copied to that column's ReadOnly.
        /// </summary>
        private bool IsRemarkReadOnly
        {
            get { return isRemarkReadOnly; }
        }

        private bool UseStockManager
        {
            get { return useStockManager; }
        }

        /// <summary>
        /// Created on first access with the PLM context and the User role, then reused for the life
        /// of the form.
        /// </summary>
        private BackendApiCallerStockMgr StockMgrApiCaller
        {
            get
            {
                if (this.backendApiCallerStockMgr == null)
                {
                    this.backendApiCallerStockMgr =
                        new BackendApiCallerStockMgr(this.PlmContext, ContributorRole.User);
                }

                return this.backendApiCallerStockMgr;
            }
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Nesting-scoped form. The chained constructor sets the unit and the bar flag, then
        /// m_NesId narrows the plate offcut load to that nesting and labels the tab.
        /// </summary>
        public FormPlateOffcutsManager(int nesBon, Unite misUnit, bool barOffcuts)
            : this(misUnit, barOffcuts)
        {
            m_NesId = nesBon;
        }

        /// <summary>
        /// Delegates with Unite.Null as the unit. m_NesId stays zero, so the plate loader receives
        /// no nesting id.
        /// </summary>
        public FormPlateOffcutsManager(bool barOffcuts = false)
            : this(Unite.Null, barOffcuts)
        {

        }

        public FormPlateOffcutsManager()
            : this(Unite.Null, false)
        {

        }

        #endregion

        #region Gestion de l'affichage

        #region Closing/Closed

        /// <summary>
        /// Detaches the handler attached in FormVisible before the base close runs, so the docking
        /// panel no longer calls back into this manager.
        /// </summary>
        protected override void BeforeClose()
        {
            if (m_PreviewDockingProperties != null)
            {
                m_PreviewDockingProperties.DockPanel.VisibilityChanged -= PreviewDockTab_VisibilityChanged;
            }

            base.BeforeClose();
        }

        #endregion

        #region Open/New

        /// <summary>
        /// Runs after open or new. m_CpyId must already hold the company parsed in Open, because
        /// the scrap table is loaded for that company here.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The 3D preview is initialized only for plate offcuts; bar offcuts hide the panel in
            // FormVisible.
            if (!m_BarOffcuts)
            {
                InitializePreview();
            }

            // Runs for bar offcuts too. LoadPreviewConfiguration only needs Form.preview to exist,
            // even though the preview was not initialized.
            LoadPreviewConfiguration();

            // The scrap table is passed to the drafter file manager in DoDrafterAction and to the
            // offcut conversion during creation.
            m_PlateScrapDt = PlateScrap_Factory.GetByCpyId(m_CpyId);
            Form.dgvOffcut.Function = Function;
            // For bar offcuts the new button is hidden and the grid is not editable. Deletion is
            // allowed here and later narrowed per row by OffcutCanBeDelete.
            Form.dgvOffcut.EnableButtonNewInBar = !m_BarOffcuts;
            Form.dgvOffcut.CanEditGrid = !m_BarOffcuts;
            Form.dgvOffcut.AllowUserToDeleteRows = true;
            Form.dgvOffcut.AllowUserToResizeRows = false;
        }

        #endregion

        #region Cancel

        protected override void Cancel()
        {
            base.Cancel();

            // After a cancel the current row may have reverted, so delete permission and preview
            // are recomputed.
            Form.dgvOffcut.AllowUserToDeleteRows = OffcutCanBeDelete();

            if (m_CurrentPofCutRow != null)
            {
                m_CurrentPofCutRow.RefreshManager();
                RefreshPreview();
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Clears Form.preview whenever it exists. Only plate offcuts, which initialized the
        /// preview, save its options and dispose it; for bar offcuts the reference is simply set to
        /// null.
        /// </summary>
        public override bool Dispose()
        {
            if (Form.preview != null)
            {
                // The configuration is saved before the preview is disposed, since it is read from
                // the live control.
                SavePreviewConfiguration();

                if (!m_BarOffcuts)
                {
                    Form.preview.Options.SaveToLocalSettings(m_StorageName, true, true, true);
                    this.Form.preview.Dispose();
                }

                Form.preview = null;
            }

            return base.Dispose();
        }

        #endregion

        #region Affichage de la fiche

        /// <summary>
        /// Methode qui permet la mise à jour de l'interface Graphique après que l'interface soit chargée.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            m_PreviewDockingProperties = Form.spDockingExtender1.GetSpDockProperties(Form.pnlPreview);

            // Docking limits are applied only on first show; a reloaded layout keeps the user's
            // saved docking.
            if (!m_PreviewDockingProperties.DockPanel.HasBeenReloaded)
            {
                m_PreviewDockingProperties.DockPanel.CanDockTop = false;
                m_PreviewDockingProperties.DockPanel.CanDockDocument = false;
                m_PreviewDockingProperties.DockPanel.CanDockFullScreen = false;
            }

            m_PreviewDockingProperties.DockPanel.VisibilityChanged += PreviewDockTab_VisibilityChanged;

            if (m_NesId > 0)
            {
                RibbonToolPanel.TabText += String.Format(" [{0}]", m_NesId.ToString());
            }

            // For bar offcuts the preview button is unchecked, and the panel's parent and
            // grandparent containers are hidden.
            if (m_BarOffcuts)
            {
                Form.btnShowPreview.Checked = false;
                Form.pnlPreview.Parent.Visible = false;
                Form.pnlPreview.Parent.Parent.Visible = false;
            }

            AlwaysDisplayDockTabOnFillDockSite(false);
            // Starting the auto-load fires BeginLoadDataAuto, LoadingDataAuto and
            // LoadDataAutoCompleted in turn, which replace m_PlateOffcutDt and reattach the
            // binding handlers.
            Form.dgvOffcut.LoadDataAuto();
        }

        #endregion

        #endregion

        #region Gestion des événements

        #region Open

        /// <summary>
        /// The key must be a numeric company id. "12" gives 12, and a non-numeric key makes
        /// Convert.ToInt32 throw before anything is loaded.
        /// </summary>
        protected override void Open(string key)
        {
            this.m_CpyId = System.Convert.ToInt32(key);
        }

        #endregion

        #region Event Handle/Unhandle

        /// <summary>
        /// Each handler attached here is detached in UnhandleEvents in the same order. The two
        /// binding source handlers are also detached and reattached around every grid load.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvOffcut.BeginLoadDataAuto += this.DgvOffcut_BeginLoadDataAuto;
            this.Form.dgvOffcut.LoadingDataAuto += this.DgvOffcut_LoadingDataAuto;
            this.Form.btnRefreshStock.Click += this.BtnRefreshStock_Click;
            this.Form.btnRefreshGeometry.Click += this.BtnRefreshGeometry_Click;
            this.Form.btnOpenWithNotepad.Click += this.BtnOpenWithNotepad_Click;
            this.Form.btnShowScrap.Click += this.BtnShowScrap_Click;
            this.Form.ecCle0.Enter += this.EcCle0_Enter;
            this.Form.btnRefresh.Click += this.BtnRefresh_Click;
            this.Form.btnSetUsedOffcut.Click += this.BtnSetUsedOffcut_Click;
            this.Form.btnSetStockOffcut.Click += this.BtnSetStockOffcut_Click;
            this.Form.dgvOffcut.ClickBtnNew += this.DgvOffcut_ClickBtnNew;
            this.Form.dgvOffcut.CellBeginEdit += this.DgvOffcut_CellBeginEdit;
            this.Form.dgvOffcut.EndRowsRemoved += this.DgvOffcut_EndRowsRemoved;
            this.Form.dgvOffcut.CellFormatting += this.DgvOffcut_CellFormatting;
            this.Form.dgvOffcut.CellEndEdit += this.DgvOffcut_CellEndEdit;
            this.Form.bsOffcuts.CurrentItemChanged += this.BsOffcuts_CurrentItemChanged;
            this.Form.bsOffcuts.ListChanged += this.BsOffcuts_ListChanged;
            this.Form.btnCmbOffcuts.PopupOpen += this.BtnCmbOffcuts_PopupOpen;
            this.Form.btnAvailableOffcuts.Click += this.BtnAvailableOffcuts_Click;
            this.Form.btnInventory.Click += this.BtnInventory_Click;
            this.Form.btnDrafterView.Click += this.BtnDrafterView_Click;
            this.Form.btnRotation90.Click += this.BtnRotation90_Click;
            this.Form.dgvOffcut.LoadDataAutoCompleted += this.DgvOffcut_LoadDataAutoCompleted;
            this.Form.dgvOffcut.BeforeDelete += this.DgvOffcut_BeforeDelete;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.dgvOffcut.BeginLoadDataAuto -= this.DgvOffcut_BeginLoadDataAuto;
            this.Form.dgvOffcut.LoadingDataAuto -= this.DgvOffcut_LoadingDataAuto;
            this.Form.btnRefreshStock.Click -= this.BtnRefreshStock_Click;
            this.Form.btnRefreshGeometry.Click -= this.BtnRefreshGeometry_Click;
            this.Form.btnOpenWithNotepad.Click -= this.BtnOpenWithNotepad_Click;
            this.Form.btnShowScrap.Click -= this.BtnShowScrap_Click;
            this.Form.ecCle0.Enter -= this.EcCle0_Enter;
            this.Form.btnRefresh.Click -= this.BtnRefresh_Click;
            this.Form.btnSetUsedOffcut.Click -= this.BtnSetUsedOffcut_Click;
            this.Form.btnSetStockOffcut.Click -= this.BtnSetStockOffcut_Click;
            this.Form.dgvOffcut.ClickBtnNew -= this.DgvOffcut_ClickBtnNew;
            this.Form.dgvOffcut.CellBeginEdit -= this.DgvOffcut_CellBeginEdit;
            this.Form.dgvOffcut.EndRowsRemoved -= this.DgvOffcut_EndRowsRemoved;
            this.Form.dgvOffcut.CellFormatting -= this.DgvOffcut_CellFormatting;
            this.Form.dgvOffcut.CellEndEdit -= this.DgvOffcut_CellEndEdit;
            this.Form.bsOffcuts.CurrentItemChanged -= this.BsOffcuts_CurrentItemChanged;
            this.Form.bsOffcuts.ListChanged -= this.BsOffcuts_ListChanged;
            this.Form.btnCmbOffcuts.PopupOpen -= this.BtnCmbOffcuts_PopupOpen;
            this.Form.btnAvailableOffcuts.Click -= this.BtnAvailableOffcuts_Click;
            this.Form.btnInventory.Click -= this.BtnInventory_Click;
            this.Form.btnDrafterView.Click -= this.BtnDrafterView_Click;
            this.Form.btnRotation90.Click -= this.BtnRotation90_Click;
            this.Form.dgvOffcut.LoadDataAutoCompleted -= this.DgvOffcut_LoadDataAutoCompleted;
            this.Form.dgvOffcut.BeforeDelete -= this.DgvOffcut_BeforeDelete;
        }

        #endregion

        #region BeforeSave

        /// <summary>
        /// Methode qui est appellé avant la sauvegarde
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            System.Data.DataRow[] drOffcuts;
            string selectedOffcutNam;

            base.BeforeSave(e);

            // Outside inventory mode, rows with errors cancel the save. Missing offcut files are
            // ignored only while the grid is checked, so a missing file alone does not count as a
            // row error.
            if (!this.isInMultipleSelection)
            {
                m_PlateOffcutDt.IgnoreMissingFiles = true;

                var hasRowError = Form.dgvOffcut.HaveRowError();
                // HaveRowError returns the rows in error. A null or empty result lets the save go
                // on.
                e.Cancel = hasRowError != null && hasRowError.Count > 0;

                m_PlateOffcutDt.IgnoreMissingFiles = false;

                if (!m_BarOffcuts && ActcutManager.DetectedVersion == ActcutVersion.ACTCUT)
                {
                    // With this drafter version, deleted offcuts keep their file on disk. Their
                    // names are gathered so that AfterSave can remove them through the drafter
                    // instead.
                    m_PlateOffcutDt.KeepFileOnDisk = true;

                    // With an empty filter, an empty sort and the Deleted state, only rows deleted
                    // since the last accept are returned.
                    drOffcuts = m_PlateOffcutDt.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    if (drOffcuts.Length > 0)
                    {
                        // A new list replaces any list left by an earlier save, so only the
                        // current deletions are kept.
                        this.offcutNamesToUnselect = new List<string>();
                        foreach (var drow in drOffcuts)
                        {
                            // Deleted rows expose only original values, so the name is read from
                            // the Original version. Empty names are skipped and duplicates are
                            // added only once.
                            selectedOffcutNam = Convert.ToString(drow["PLO_NAM", DataRowVersion.Original]);
                            if (string.IsNullOrEmpty(selectedOffcutNam))
                            {
                                continue;
                            }

                            if (!this.offcutNamesToUnselect.Contains(selectedOffcutNam))
                            {
                                this.offcutNamesToUnselect.Add(selectedOffcutNam);
                            }
                        }

                        // This early return skips nothing else in this branch; it only ends the
                        // loop over deleted rows.
                        return;
                    }
                }
            }
            else
            {
                if (this.m_PlateOffcutDt != null)
                {
                    // An empty table skips every check below, but SaveInventoriesToStockManager
                    // still runs and sends an empty list.
                    if (this.m_PlateOffcutDt.Any())
                    {
                        // On empeche deux choses: la suppression de rebut alors qu'il y a encore du inventaire + la suppression rebut déjà utilisés 
                        var inventairesCpy =
                            Inventory_Factory.GetByCompanyId(this.m_CpyId);
                        // Any inventory already recorded for the company cancels the save with a
                        // message, before the other checks run.
                        if (inventairesCpy.IsEmpty() == false)
                        {
                            MessageBox.Show(
                                TradWord("Suppression des rebuts impossible: Il faut d'abord supprimer les inventaires dans le module Métallique"),
                                this.Form.Titre,
                                SP_Message_Image.Exclamation,
                                MessageBoxButtons.OK);

                            e.Cancel = true;

                            return;
                        }

                        // Rows without a location but with a positive inventory quantity will not
                        // be cleared by this save. The user is warned and may cancel; OK lets the
                        // save go on.
                        var canNotDeleteDifferences = this.m_PlateOffcutDt.Where(inv
                            => inv.LOC_ID == DBNull.Value && inv.INV_QTY.ToInt32(0) > 0);
                        if (canNotDeleteDifferences.Any() == true
                            && MessageBox.Show(TradWord("Des différences d'inventaire ne sont pas suprimées:\nCela peut entrainer des problèmes d'inventaire\n\nSouhaitez-vous continuer ?"),
                                string.Empty,
                                SP_Message_Image.Warning,
                                MessageBoxButtons.OKCancel)
                            == DialogResult.Cancel)
                        {
                            e.Cancel = true;

                            return;
                        }

                        // The company's tracking list is loaded only on this path, once per
                        // inventory save.
                        var trackings = Tracking_Factory.GetByCompanyId(this.m_CpyId);
                        // The tracking numbers referenced by offcuts must all exist for the
                        // company. Any offcut number missing from this set blocks the save, and
                        // the distinct list of bad numbers is shown to the user.
                        var existingTrackingNumbers = new HashSet<string>(trackings.Select(trk => trk.TRK_NAM.ToString()));

                        // Example: offcuts with PLO_CST "T1", "T9", "T9" and empty, with only "T1"
                        // known, give ["T9"]. The empty value is dropped by the IsNullOrEmpty test
                        // and the duplicate by Distinct.
                        var assignedTrackingNumbers = this.m_PlateOffcutDt.Select(row => row.PLO_CST?.ToString())
                            .Where(ploCst => string.IsNullOrEmpty(ploCst) == false
                                && existingTrackingNumbers.Contains(ploCst) == false)
                            .Distinct()
                            .ToList();
                        if (assignedTrackingNumbers.Any())
                        {
                            MessageBox.Show(
                                TradWord("Une erreur est survenue: Il reste des rebuts attribués à des numéros de suivi n'existant pas.")
                                    + " "
                                    + Environment.NewLine
                                    + string.Join(", ", assignedTrackingNumbers),
                                this.Form.Titre,
                                SP_Message_Image.Exclamation,
                                MessageBoxButtons.OK);

                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // Reached only when none of the checks above cancelled the save. This pushes
                // inventory rows to the stock service instead of the usual row-by-row save path.
                this.SaveInventoriesToStockManager();
            }
        }

        #endregion

        #region AfterSave

        /// <summary>
        /// Methode appellé après la sauvegarde
        /// </summary>
        protected override void AfterSave()
        {
            // base.AfterSave runs first. The drafter is asked to delete the offcut names only
            // afterwards, with the wait cursor shown during the call.
            base.AfterSave();

            // The list filled in BeforeSave is consumed here, after the save succeeded. The list
            // is not cleared, so a later save with no new deletions sends the same names again.
            if (this.offcutNamesToUnselect != null
                && this.offcutNamesToUnselect.Count > 0)
            {
                this.Form.Cursor = Cursors.WaitCursor;

                // A proxy around the running drafter instance is built for this call, and
                // DeleteOffcuts receives the whole name list at once.
                new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(null, null))
                    .Obj
                    .DeleteOffcuts(this.offcutNamesToUnselect);

                this.Form.Cursor = Cursors.Arrow;
            }
        }

        #endregion

        #region Lorsque l'on change de société

        /// <summary>
        /// Each time the company field gets focus, its query is reset to the companies available to
        /// the current user.
        /// </summary>
        private void EcCle0_Enter(object sender, EventArgs e)
        {
            this.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        #endregion

        #region CurrentItemChanged

        /// <summary>
        /// Lorsque l'utilisateur change de rebut on réaffiche l'aperçu du rebut en cours.
        /// </summary>
        private void BsOffcuts_CurrentItemChanged(object sender, EventArgs e)
        {
            // While the grid is processing, the current row, the delete permission and the preview
            // are left unchanged.
            if (!this.Form.dgvOffcut.IsProcessing)
            {
                // MAJ rebut en cours
                this.m_CurrentPofCutRow = this.Form.bsOffcuts.Current as PlateOffcut_Row;

                // Enable/Disable bouton vider la corbeille
                this.Form.dgvOffcut.AllowUserToDeleteRows = this.OffcutCanBeDelete();

                this.RefreshPreview();
            }
        }

        #endregion

        #region Modification de la liste

        /// <summary>
        /// Lorsque l'on modifie un rebut, on met à jour le stockage en fonction de l'emplacement
        /// </summary>
        private void BsOffcuts_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only changes to a single property reach the switch. Added, deleted and reset items
            // fall through untouched.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null)
            {
                // The changed row is read from the binding source's current item, not from
                // e.NewIndex.
                var currentRow = this.Form.bsOffcuts.Current as PlateOffcut_Row;

                switch (e.PropertyDescriptor.Name)
                {
                    default:
                        return;
                    // Changing the profile clears the location, since a location chosen for the
                    // old profile may not apply.
                    case nameof(PlateOffcut_Row.PRF_ID):
                        // If clearing LOC_ID raises its own change, the LOC_ID case then sees 0
                        // and leaves STR_ID as it is.
                        currentRow.LOC_ID = null;
                        return;
                    case nameof(PlateOffcut_Row.LOC_ID):
                        var locId = currentRow.LOC_ID.ToInt32(0);
                        // A location implies its storage. STR_ID is set from the location's
                        // storage only when it differs, which avoids a redundant change
                        // notification. Unknown locations, or locations without a storage, leave
                        // STR_ID alone.
                        if (locId > 0)
                        {
                            // Example: location 15 in storage 3, on a row whose STR_ID is 2, sets
                            // STR_ID to 3. A row already at 3 is not written again.
                            var location = this.m_LocationTable.FindPrimaryKey(locId);
                            var strId = location?.STR_ID.ToInt32(0) ?? 0;
                            if (strId > 0 && currentRow.STR_ID.ToInt32(0) != strId)
                            {
                                currentRow.STR_ID = strId;
                            }
                        }
                        break;
                }
            }
        }

        #endregion

        #region Dessinateur

        private void BtnDrafterView_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, "Modification de l'offcut dans le dessinateur", "", "");

            if (this.m_CurrentPofCutRow != null)
            {
                this.DoDrafterAction(DrafterFileManager.DrafterAction.Edition);
            }
        }

        /// <summary>
        /// Works on m_CurrentPofCutRow, which both callers check for null. The .dpr file must
        /// exist. The method then sets up the drafter context, clears the preview, runs the action
        /// with the offcut table in a temporary database, saves the form and redraws.
        /// </summary>
        private void DoDrafterAction(DrafterFileManager.DrafterAction action)
        {
            // An empty or blank path and a path whose file does not exist stop with the same
            // message. Only the second case shows the path as detail.
            var filePath = SolrozoPathHelper.GetDprOffcutFilePath(this.m_CurrentPofCutRow.PLO_NAM.ToStringValue());
            if (string.IsNullOrWhiteSpace(filePath))
            {
                MessageBox.Show(TradWord("Impossible de modifier l'offcut: fichier absent"), this.Form.Titre);
                return;
            }

            if (!File.Exists(filePath))
            {
                MessageBox.Show(TradWord("Impossible de modifier l'offcut: fichier absent"),
                    this.Form.Titre,
                    SP_Message_Image.Exclamation,
                    filePath);
                return;
            }

            // The drafter context is set before the preview is deactivated and the drafter is
            // started.
            this.SetupDrafterContext();
            this.DeactivatePreview();

            try
            {
                // The temporary SP_Database holds the offcut table during the drafter action and
                // is disposed afterwards. The form itself is saved by Action_Save.
                using (var database = new SP_Database(null))
                {
                    database.Add(this.m_PlateOffcutDt);

                    var drafterFileManager = new DrafterFileManager(this.m_ProfileDt, this.m_PlateScrapDt);
                    // For a rotation the value 1 is passed; for an edition the row's stored
                    // NST_ROT is passed, with 0 when it is empty.
                    var rotation = 1;
                    if (action == DrafterFileManager.DrafterAction.Edition)
                    {
                        rotation = this.m_CurrentPofCutRow.NST_ROT.ToInt32(0);
                    }

                    drafterFileManager.PlateOffcutDoDrafterAction(action, this.m_CurrentPofCutRow, rotation, false);
                }

                // The drafter may have changed the row, so it is saved and the preview redrawn.
                this.Action_Save();
                this.RefreshPreview();
            }
            catch (FileNotFoundException exception)
            {
                // A FileNotFoundException from the drafter action shows the missing-file message
                // with its text, and any other exception is shown as is. In both cases Action_Save
                // and the redraw are skipped.
                MessageBox.Show(TradWord("Impossible de modifier l'offcut: fichier absent"),
                    this.Form.Titre,
                    SP_Message_Image.Exclamation,
                    exception.Message);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
        }

        #endregion

        #region Affichage rotation

        private void BtnRotation90_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, "Rotation de l'offcut", "", "");

            if (this.m_CurrentPofCutRow != null)
            {
                // DoDrafterAction saves and redraws on success. The geometry refresh that follows
                // works on every selected grid row, not only on the rotated current row.
                this.DoDrafterAction(DrafterFileManager.DrafterAction.Rotation);
                // Rotation is followed by a geometry refresh, so PLO_GEO, length and width reflect
                // the rotated file.
                this.BtnRefreshGeometry_Click(sender, e);
            }
        }

        #endregion

        #region Ouverture avec le bloc note

        private void BtnOpenWithNotepad_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, "Ouverture de l'offcut avec le bloc note", "", "");

            if (this.m_CurrentPofCutRow == null)
            {
                return;
            }

            // Uses the same path and file checks as DoDrafterAction, but no drafter context is
            // needed to open the file in the text editor.
            var filePath = SolrozoPathHelper.GetDprOffcutFilePath(this.m_CurrentPofCutRow.PLO_NAM.ToStringValue());
            if (string.IsNullOrWhiteSpace(filePath))
            {
                MessageBox.Show(TradWord("Impossible d'ouvrir l'offcut avec le bloc note"),
                    this.Form.Titre);
                return;
            }

            if (!File.Exists(filePath))
            {
                MessageBox.Show(TradWord("Impossible d'ouvrir l'offcut avec le bloc note"),
                    this.Form.Titre,
                    SP_Message_Image.Exclamation,
                    filePath);
                return;
            }

            SolrozoPathHelper.OpenWithNotepad(filePath);
        }

        #endregion

        #region Click sur le bouton afficher les rebuts ou afficher les stocks.

        private void BtnShowScrap_Click(object sender, EventArgs e)
        {
            if (this.m_PlateOffcutDt != null)
            {
                // Both filter buttons reapply both toggles, so either click filters the table by
                // the current state of both. The count shown afterwards is that of the filtered
                // binding source.
                this.m_PlateOffcutDt.UpdateFilter(this.Form.btnShowScrap.Checked, this.Form.btnAvailableOffcuts.Checked);
            }

            // Mise à jour stat
            this.UpdateStat();
        }

        #endregion

        #region Click sur le bouton afficher les offcuts disponibles

        private void BtnAvailableOffcuts_Click(object sender, EventArgs e)
        {
            if (this.m_PlateOffcutDt != null)
            {
                this.m_PlateOffcutDt.UpdateFilter(this.Form.btnShowScrap.Checked, this.Form.btnAvailableOffcuts.Checked);
            }

            // Mise à jour stat
            this.UpdateStat();
        }

        #endregion

        #region Click sur le bouton rafraichir

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, Constants.cFormUpdate, String.Empty, String.Empty);

            // In inventory mode, pending edits are discarded only after the user confirms, and the
            // grid then reloads; declining keeps the edits and skips the reload. Outside that
            // mode, the user is pushed to save, and the reload happens only when no edit remains
            // pending.
            if (this.isInMultipleSelection)
            {
                if (this.Form.tsBtnCancel.Enabled)
                {
                    if (this.AskUserConfirmLossChanges() == DialogResult.OK)
                    {
                        this.Action_Cancel();
                        this.Form.dgvOffcut.LoadDataAuto();
                        return;
                    }
                }
                else
                {
                    // Il n'y a aucune modification en cours. on peut actualiser le DGV
                    this.Form.dgvOffcut.LoadDataAuto();
                    return;
                }
            }
            else
            {
                if (this.Form.tsBtnCancel.Enabled)
                {
                    this.ForceUserToSave();
                }

                if (!this.Form.tsBtnCancel.Enabled)
                {
                    this.Form.dgvOffcut.LoadDataAuto();
                }
            }
        }

        #endregion

        #region Inventaire

        private void BtnInventory_Click(object sender, EventArgs e)
        {
            // L'inventaire passe par le gestionnaire de stock
            if (this.UseStockManager)
            {
                this.SetInventoryMode(!this.isInMultipleSelection);
                return;
            }

            // Without the parameter row there is no link id, so nothing happens.
            if (this.GetParamRow() == null)
            {
                return;
            }

            if (this.m_PlateOffcutDt != null)
            {
                var cancelled = false;

                // PRM_N of the parameter row doubles as the link id passed in the import
                // parameters.
                var importParameters = new NestDorrevikExportImportParameters(
                    new MultiThreading(this.Form),
                    null,
                    this.m_ParamDt.PRM_N.ToInt32(0),
                    null,
                    null,
                    null);

                // On selectionne tout les rebuts ou uniquement les rebuts sélectionnés.
                var drOffcuts = this.m_PlateOffcutDt.SelectDataRows("!OFF_SELECTED");
                if (drOffcuts.Length > 0)
                {
                    // On verifie que le matériau et le profil soit reconnu
                    var isProfileAutorise = this.GetProfileTable() != null;
                    var isMatAutorise = this.GetMaterialCodMatTable() != null;

                    foreach (var rowItem in drOffcuts)
                    {
                        // Rows that do not convert to an offcut row are skipped.
                        var row = rowItem.ToSpRow<PlateOffcut_Row>();
                        if (row != null)
                        {
                            // Si il n'y a pas d'info sur le profil
                            if (row.PRF_ID == DBNull.Value &
                                isProfileAutorise)
                            {
                                // On va rechercher quel profil peut correspondre au rebut en se basant sur l'épaisseur.
                                var drProfilesCorrespondant =
                                    this.m_ProfileDt.SelectDataRows(
                                        PROFILE_Columns.PRF_A + "=" + $"{row.PRF_A}");
                                // Example: a row with PRF_A 10 filters profiles whose PRF_A equals
                                // 10. Exactly one match gives that profile's PRF_ID, while zero or
                                // several matches set BOO_PB to 1.
                                if (drProfilesCorrespondant.Length == 1)
                                {
                                    row.PRF_ID = drProfilesCorrespondant[0][PROFILE_Columns.PRF_ID];
                                }
                                else
                                {
                                    row.BOO_PB = 1;
                                }
                            }

                            // Si il n'y a pas d'info sur le matériau.
                            if (row.MAT_ID == DBNull.Value &
                                isMatAutorise)
                            {
                                // On va rechercher quel Matériau peut correspondre au rebut.
                                var drMatCorrespondant =
                                    this.m_MaterialCodMat_Table.SelectDataRows(
                                        $"{MATERIAL_COD_MAT_Columns.MAT_COD_NAM}='{StringFunctions.StringToRowFilter(row.MAT_COD_NAM.ToString().Trim())}'");
                                // The material must match the trimmed code name exactly once;
                                // otherwise the row is flagged.
                                if (drMatCorrespondant.Length == 1)
                                {
                                    row.MAT_ID = drMatCorrespondant[0][MATERIAL_COD_MAT_Columns.MAT_ID];
                                }
                                else
                                {
                                    row.BOO_PB = 1;
                                }
                            }
                        }
                    }

                    // On ouvre le formulaire de resultat d'inventaire.
                    using (
                        var frmInvRebutMan = new FormPlateOffcutInventoryManager(
                            this.m_PlateOffcutDt.GetView(
                                $"{PLATE_OFFCUT_Columns.PLO_NAM} ASC",
                                null,
                                ListSortDirection.Ascending),
                            this.m_ProfileDt,
                            this.GetMaterialTable(),
                            this.m_MaterialCodMat_Table))
                    {
                        frmInvRebutMan.Load();

                        // Cancelling the result dialog stops before the import. When no offcuts
                        // are unselected the dialog is skipped and the import still runs.
                        cancelled = frmInvRebutMan.ShowDialog() == DialogResult.Cancel;
                    }
                }

                // L'utilisateur a annulé le formulaire de resultat d'inventaire
                if (cancelled)
                {
                    return;
                }

                // On selectionne les rebuts qui sont marqué comme faisant parti de l'inventaire
                drOffcuts = this.m_PlateOffcutDt.SelectDataRows("INV_SELECTED");
                if (drOffcuts.Length > 0)
                {
                    // Stock information is queried for CurrentCompany.ID rather than for m_CpyId.
                    var stockInfos = OffcutDir.PlateOffcut_Factory.GetStockOffcutInfos(CurrentCompany.ID, false, null);
                    // The stock lookup loop runs only when at least one stock row has a storage or
                    // a location, so a stock with no placement data leaves the selected offcuts
                    // untouched.
                    if (stockInfos.Select("NST_STR <> '' OR NST_LOC <> ''").Length > 0)
                    {
                        foreach (var rowItem in drOffcuts)
                        {
                            var offcut = rowItem.ToSpRow<PlateOffcut_Row>();
                            var nameParts = offcut.PLO_NAM.ToString().Split('_');
                            // Names that do not have this three-part shape are not matched to
                            // stock.
                            if (nameParts.Length != 3 || !int.TryParse(nameParts[1], out _))
                            {
                                continue;
                            }

                            // Offcut names are read as three parts split on '_', the middle one
                            // numeric. The stock name reinserts a dot before the last two digits
                            // of that middle part: "A_1234_X" gives "A_12.34". The TryParse above
                            // guarantees digits, but a middle part shorter than two characters
                            // would make Substring throw.
                            var stockName = nameParts[0] + "_"
                                + nameParts[1].Substring(0, nameParts[1].Length - 2) + "."
                                + nameParts[1].Substring(nameParts[1].Length - 2);
                            // The rebuilt name is escaped and matched exactly against the stock
                            // PLO_NAM. Each matching stock row is visited until both placement
                            // fields are filled.
                            var stockRows = stockInfos.Select(string.Format("PLO_NAM = '{0}'", StringFunctions.StringToRowFilter(stockName)));

                            foreach (var stockRow in stockRows)
                            {
                                // Once both storage and location are filled, later stock rows for
                                // the same name are ignored. Values already on the offcut are
                                // never overwritten; only empty fields are filled from the first
                                // stock row that has them.
                                if (!offcut.NST_STR.IsNullOrDbNull() && !offcut.NST_LOC.IsNullOrDbNull())
                                {
                                    break;
                                }

                                if (!string.IsNullOrEmpty(stockRow["NST_STR"].ToString()) && offcut.NST_STR.IsNullOrDbNull())
                                {
                                    offcut.NST_STR = stockRow["NST_STR"].ToString();
                                }

                                if (!string.IsNullOrEmpty(stockRow["NST_LOC"].ToString()) && offcut.NST_LOC.IsNullOrDbNull())
                                {
                                    offcut.NST_LOC = stockRow["NST_LOC"].ToString();
                                }
                            }
                        }
                    }
                }

                // On lance l'import.
                importParameters.Inventory = true;
                importParameters.PlateOffCutTable = this.m_PlateOffcutDt;

                // The link is looked up by the parameter's PRM_N, and the first row of the result
                // is used.
                var link = new Jalvavel.Processes.Api.Link.LinkImportManager(Link_Factory.GetById(this.m_ParamDt.PRM_N.ToInt32(0)).GetFirst());
                link.RunImport(importParameters, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
            }
        }

        #endregion

        #region Rafraichir les MEF utilisés

        /// <summary>
        /// Collects the ids of nestings that use offcuts and, when there is at least one, runs the
        /// stock update dialog with the lookup tables.
        /// </summary>
        private void BtnRefreshStock_Click(object sender, EventArgs e)
        {
            if (this.m_PlateOffcutDt != null)
            {
                var bradavanMef = new List<int>();
                // The reader is closed and disposed in finally. A read error is logged, and the
                // ids read so far are kept.
                var dbr = PlateOffcut_Factory.GetReaderMefIdUsedOffcut();
                try
                {
                    while (dbr.Read())
                    {
                        bradavanMef.Add(dbr["MEF_ID"].ToInt32(0));
                    }
                }
                catch (Exception exception)
                {
                    Log.WriteLog(exception);
                }
                finally
                {
                    dbr?.Close();
                    dbr?.Dispose();
                }

                if (bradavanMef.Count > 0)
                {
                    // The workstation tables are loaded before they are assigned, because they are
                    // loaded lazily and may still be null.
                    var formDlg = new UpdateStockNesting(this.m_ParamDt.PRM_N.ToInt32(0));
                    this.LoadWorkstationTables();
                    // The dialog receives all profiles, not the category-filtered m_ProfileDt.
                    // m_MaterialDt and m_TreatmentDt are passed as they stand, since this handler
                    // does not load them.
                    formDlg.ProfileTable = this.GetProfileAllTable();
                    formDlg.MaterialTable = this.m_MaterialDt;
                    formDlg.TreatmentTable = this.m_TreatmentDt;
                    formDlg.ProfileBizLengthTable = this.m_ProfileBizLengthTable;
                    formDlg.PlateBizLenTable = this.m_PlateBizLenTable;
                    formDlg.BradavanMef = bradavanMef;
                    formDlg.WsTable = this.m_WsTable;
                    formDlg.WsParamTable = this.m_WsParamTable;
                    formDlg.WsCutParamSetTable = this.m_WsCutParamSetTable;
                    formDlg.WsHoleParamSetTable = this.m_WsHoleParamSetTable;
                    formDlg.StorageTable = this.m_StorageTable;
                    formDlg.LocationTable = this.m_LocationTable;
                    formDlg.DeleteNotUsed = true;
                    formDlg.GestAnomaly = false;
                    formDlg.ExportWorkstation = false;
                    formDlg.Start();
                }
            }
        }

        #endregion

        #region Rafraichir la géométrie

        /// <summary>
        /// Rebuilds geometry and size for each selected offcut from its .dpr file, going through
        /// the drafter for that version, then sends offcuts whose file is missing to the
        /// recalculation.
        /// </summary>
        private void BtnRefreshGeometry_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, "Rafraîchissement de la géométrie des offcuts", "", "");

            if (this.Form.tsBtnCancel.Enabled)
            {
                this.ForceUserToSave();
            }

            // If the user declined to save, pending edits remain and the refresh is abandoned.
            // Geometry is only rebuilt from a saved state.
            if (this.Form.tsBtnCancel.Enabled || this.Form.dgvOffcut.SelectedRow.Count <= 0)
            {
                return;
            }

            var missingOffcutIds = new List<int>();
            using (var database = new SP_Database(null))
            {
                database.Add(this.m_PlateOffcutDt);

                var updated = false;
                // Selected rows that are not bound to an offcut row are skipped.
                foreach (DataGridViewRow dgvRow in this.Form.dgvOffcut.SelectedRow)
                {
                    var offcut = dgvRow.DataBoundItem as PlateOffcut_Row;
                    if (offcut != null)
                    {
                        if (ActcutManager.DetectedVersion == ActcutVersion.ACTCUT)
                        {
                            // The |= operator keeps every selected offcut processed even after one
                            // reports a change.
                            updated |= ExportOffcutFromDrafter(offcut, missingOffcutIds);
                        }
                        else
                        {
                            updated |= TransformOffcutIfRequired(offcut, missingOffcutIds);
                        }
                    }
                }

                // The temporary database and the form are saved, and the preview redrawn, only
                // when at least one offcut changed.
                if (updated)
                {
                    database.Save(null);
                    this.Action_Save();
                    this.RefreshPreview();
                }
            }

            if (missingOffcutIds.Count > 0)
            {
                var filter = this.m_PlateOffcutDt.Filter;

                // The filter is narrowed to offcuts whose file was missing so the recalculation
                // sees only them. The original filter is restored afterwards even if none match.
                this.m_PlateOffcutDt.Filter = "PLO_ID IN (" + string.Join(",", missingOffcutIds) + ")";
                if (this.m_PlateOffcutDt.Count > 0)
                {
                    // Les offcuts sans fichier sont recalculés
                    using (var recalc = new RecalcPlateOffcut())
                    {
                        // The table under the temporary filter is passed to the recalculation,
                        // together with the list of missing ids and the export flag.
                        var runArgs = new RecalcPlateNestingRunArgs(-1, -1, -1, null, null, null, null, null, null, null, null, this.m_PlateOffcutDt, null, false, false, true);
                        runArgs.ExportOffcutList = true;
                        runArgs.ExportOffcutIdList = missingOffcutIds;

                        using (var formProcess = new FormProcess(recalc, false, false, false, false))
                        {
                            try
                            {
                                formProcess.RunWorkerAsync(runArgs);
                            }
                            catch (Exception exception)
                            {
                                MessageBox.Show(exception);
                            }
                        }
                    }

                    // Error flags are cleared only on rows visible under the temporary filter,
                    // meaning the recalculated ones.
                    foreach (PlateOffcut_Row offcut in this.m_PlateOffcutDt)
                    {
                        offcut.PLO_ERR = DBNull.Value;
                    }
                }

                this.m_PlateOffcutDt.Filter = filter;
            }
        }

        #endregion

        #region Changement de statut

        private void BtnSetUsedOffcut_Click(object sender, EventArgs e)
        {
            if (this.m_CurrentPofCutRow != null)
            {
                // A value that does not convert gives None, which matches neither test, so the row
                // is left as is. Stock or Undefined becomes Used.
                var strStatus = this.m_CurrentPofCutRow.PLO_REUSABLE.ToEnumType<PlateOffcutStatus>(PlateOffcutStatus.None);

                // Non-short-circuit | is harmless here because both operands are plain
                // comparisons.
                if ((strStatus == PlateOffcutStatus.Stock) | (strStatus == PlateOffcutStatus.Undefined))
                {
                    this.m_CurrentPofCutRow.PLO_REUSABLE = (int)PlateOffcutStatus.Used;
                }
            }
        }

        private void BtnSetStockOffcut_Click(object sender, EventArgs e)
        {
            if (this.m_CurrentPofCutRow != null)
            {
                // Delete or Undefined becomes Stock. A value that does not convert gives None and
                // is left unchanged.
                var strStatus = this.m_CurrentPofCutRow.PLO_REUSABLE.ToEnumType<PlateOffcutStatus>(PlateOffcutStatus.None);

                if ((strStatus == PlateOffcutStatus.Delete) | (strStatus == PlateOffcutStatus.Undefined))
                {
                    this.m_CurrentPofCutRow.PLO_REUSABLE = (int)PlateOffcutStatus.Stock;
                }
            }
        }

        #endregion

        #region Grille

        private void DgvOffcut_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Name cells are shown in italic when MAT_ID_CALC equals int.MaxValue, the id
            // GetMaterialTable excludes from the material list, and in bold otherwise.
            if (this.Form.dgvOffcut.Columns[e.ColumnIndex].DataPropertyName == PLATE_OFFCUT_Columns.PLO_NAM)
            {
                var dtSource = Form.dgvOffcut.DataSource as BindingSource;
                if (dtSource != null)
                {
                    // Row indexes at or beyond the binding source count, such as the grid's
                    // new-row line, are skipped.
                    if (e.RowIndex < dtSource.Count)
                    {
                        var row = this.Form.dgvOffcut.Rows[e.RowIndex].DataBoundItem as PlateOffcut_Row;

                        if (row != null)
                        {
                            // One font of each style is built once and reused on every call.
                            if (m_ItalicNameFont == null)
                            {
                                m_ItalicNameFont = new Font(e.CellStyle.Font, FontStyle.Italic);
                                m_BoldNameFont = new Font(e.CellStyle.Font, FontStyle.Bold);
                            }
                            e.CellStyle.Font = row.MAT_ID_CALC.ToInt32(0) == int.MaxValue
                                ? m_ItalicNameFont
                                : m_BoldNameFont;
                        }
                    }
                }
            }
            else if (this.Form.dgvOffcut.Columns[e.ColumnIndex].DataPropertyName == PLATE_OFFCUT_Columns.PLO_MAT)
            {
                // The diagnostic tooltip is built only under a debugger or for the user flag
                // shown.
                if (!System.Diagnostics.Debugger.IsAttached && !CurrentUser.IsUserSelbeRel)
                {
                    return;
                }

                // On affiche le nom du profil.
                var dtSource = Form.dgvOffcut.DataSource as BindingSource;

                if (dtSource != null && e.RowIndex > -1 && e.RowIndex < dtSource.Count)
                {
                    if (this.m_PlateOffcutDt != null)
                    {
                        var row = this.Form.dgvOffcut.Rows[e.RowIndex].DataBoundItem as PlateOffcut_Row;

                        if (row == null)
                        {
                            return;
                        }

                        // The tooltip shows the name of the profile whose PRF_ID matches the
                        // row's. When no profile matches, the value part of the tooltip is empty.
                        this.Form.dgvOffcut.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = string.Format("Matériau non reconnu par Actcut. Valeur du code matière: {0}",
                                this.m_PlateOffcutDt.ProfileTable.FirstOrDefault(p => p.PRF_ID.ToInt32(0) == row.PRF_ID.ToInt32(0))?.PRF_NAM);
                    }
                }
            }
        }

        private void DgvOffcut_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Binding handlers are detached while the source is swapped so that reloading does not
            // fire preview refreshes or location updates on half-loaded rows. They are reattached
            // in DgvOffcut_LoadDataAutoCompleted.
            this.Form.bsOffcuts.CurrentItemChanged -= this.BsOffcuts_CurrentItemChanged;
            this.Form.bsOffcuts.ListChanged -= this.BsOffcuts_ListChanged;
            this.Form.bsOffcuts.DataSource = null;
            // The controls disabled here are re-enabled in LoadDataAutoCompleted. The inventory
            // button is re-enabled there only when the stock-service check allows it.
            this.Form.dgvOffcut.Enabled = false;
            this.Form.preview.Deactivate();
            this.Form.btnRefresh.Enabled = false;
            this.Form.btnShowScrap.Enabled = false;
            this.Form.btnAvailableOffcuts.Enabled = false;
            this.Form.btnInventory.Enabled = false;
            this.Form.btnRefreshStock.Enabled = false;

            // The old table is removed from the form's database before reloading. The new one is
            // added once the load completes, so the database never holds two offcut tables.
            if (this.SpDatabase.Contains(this.m_PlateOffcutDt))
            {
                this.SpDatabase.Remove(this.m_PlateOffcutDt);
            }
        }

        /// <summary>
        /// Plate offcuts load with the nesting id and the inventory flag. Bar offcuts load by
        /// company only.
        /// </summary>
        private void DgvOffcut_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            if (!this.m_BarOffcuts)
            {
                e.DataSource = PlateOffcut_Factory.GetAllWithOtherFields(this.m_CpyId, this.m_NesId, false, this.isInMultipleSelection);
                return;
            }

            e.DataSource = PlateOffcut_Factory.GetForBarNesting(this.m_CpyId);
        }

        private void DgvOffcut_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On error the message is shown, and the previous table is kept and filtered again.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error);
            }
            else
            {
                // On error the previous table stays in m_PlateOffcutDt, and the code below re-adds
                // it to the database.
                this.m_PlateOffcutDt = e.DataSource as PlateOffcut_Table;
            }

            if (this.m_PlateOffcutDt != null)
            {
                if (!this.SpDatabase.Contains(this.m_PlateOffcutDt))
                {
                    this.SpDatabase.Add(this.m_PlateOffcutDt);
                }

                this.m_PlateOffcutDt.UpdateFilter(this.Form.btnShowScrap.Checked, this.Form.btnAvailableOffcuts.Checked);
            }

            // The grid stays disabled while the record is locked.
            this.Form.dgvOffcut.Enabled = this.Verrou != Verrou.VERROUILLE;

            this.Form.btnRefresh.Enabled = true;
            this.Form.btnShowScrap.Enabled = true;
            this.Form.btnAvailableOffcuts.Enabled = true;

            if (this.UseStockManager)
            {
                var inventories = Inventory_Factory.GetByCompanyId(this.m_CpyId);
                // With the stock service, inventory entry is allowed only while the company has no
                // inventory yet, which matches the check in BeforeSave.
                this.Form.btnInventory.Enabled = inventories.IsEmpty();
            }
            else
            {
                this.Form.btnInventory.Enabled = true;
            }

            this.Form.btnRefreshStock.Enabled = true;

            this.UpdateStat();
            // The preview is activated after each load, whether or not its panel is visible.
            this.Form.preview.Activate(ManagerType.NestingRemain, true);
            // The reset happens before the handlers are reattached so that it does not trigger
            // them. ResetCurrentItem afterwards fires CurrentItemChanged once, which sets the
            // current row and preview.
            this.Form.bsOffcuts.ResetBindings(false);
            this.Form.bsOffcuts.CurrentItemChanged += this.BsOffcuts_CurrentItemChanged;
            this.Form.bsOffcuts.ListChanged += this.BsOffcuts_ListChanged;
            this.Form.bsOffcuts.ResetCurrentItem();
        }

        #region Suppression d'offcuts

        private void DgvOffcut_BeforeDelete(object sender, CancelEventArgs e)
        {
            // Any answer other than OK cancels the delete.
            e.Cancel = MessageBox.Show(TradWord("Etes-vous sûr de vouloir supprimer les offcuts sélectionnés ?"),
                                       TradWord("Demande de confirmation"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) != DialogResult.OK;
        }

        #endregion

        private void DgvOffcut_EndRowsRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // When rows are gone and no current row remains, the preview is cleared.
            if (this.m_CurrentPofCutRow == null)
            {
                this.DeactivatePreview();
            }
        }

        #region Création d'offcuts

        private void DgvOffcut_ClickBtnNew(object sender, EventArgs e)
        {
            // Creation is refused for bar offcuts. While edits are pending, the user is asked to
            // save, and if edits still remain, nothing is created.
            if (this.m_BarOffcuts)
            {
                return;
            }

            Log.WriteLog(LogEventType.Info, "Création d'un offcut", "", "");

            if (this.Form.tsBtnCancel.Enabled)
            {
                this.ForceUserToSave();
            }

            if (this.Form.tsBtnCancel.Enabled)
            {
                return;
            }

            this.SetupDrafterContext();
            this.DeactivatePreview();

            try
            {
                // Snapshot of the offcut files taken before the drafter runs, so that files
                // written during the session can be found afterwards.
                var existingFiles = SolrozoHelper.GetAllDprOffcutsFiles(null);

                if (ActcutManager.DetectedVersion == ActcutVersion.ACTCUT)
                {
                    // With this drafter version a new file name is generated from a GUID and
                    // handed to the drafter; the other path lets the drafter choose the file.
                    var fileName = string.Format("{0}{1}", Guid.NewGuid().ToString(), ".dpr");
                    var filePath = System.IO.Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), fileName);
                    new DrafterApplicationProxy(ActcutManager.RunSolrozoDrafter(null, filePath, -1, true));
                }
                else
                {
                    new DrafterApplicationProxy(ActcutManager.RunSolrozoDrafter(null, null, -1, true));
                }

                // New offcuts are found by comparing the offcut files before and after the drafter
                // session. If nothing new was written, nothing is created.
                var newFiles = SolrozoHelper.GetAllDprOffcutsFiles(null).Except(existingFiles).ToList();
                if (newFiles.Count <= 0)
                {
                    return;
                }

                // Binding to the form database is suspended while rows are added in a separate
                // SP_Database. The finally block always restores it.
                this.SuspendBindingNormeLinBase = true;

                PlateOffcut_Row newOffcut = null;
                // Temporary table that receives the rows read from the files before they are
                // converted to grid rows.
                var offcutDirTable = OffcutDir.PlateOffcut_Factory.GetEmpty();

                if (this.m_StorageTable == null)
                {
                    this.m_StorageTable = Storage_Factory.GetForCompany(CurrentCompany.ID);
                }

                // Nest bars are loaded once for all files. The storage flag passed is true only
                // when the company has at least one storage.
                var nestBars = NestBar_Factory.GetByNesId(-1, this.m_StorageTable != null && this.m_StorageTable.Count > 0, true);

                using (var database = new SP_Database(null))
                {
                    var hasError = false;

                    database.Add(this.m_PlateOffcutDt);
                    // Material codes are loaded once and used for every file's conversion.
                    var materialCodes = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);

                    foreach (var file in newFiles)
                    {
                        var info = SolrozoHelper.GetOffcutInfo(file, true, false);
                        var offcutDirRow = OffcutDir.PlateOffcut_Factory.AddOffcut(offcutDirTable, info, this.m_PlateScrapDt, true);
                        newOffcut = new PlateOffcut_Row(this.m_PlateOffcutDt.GetTable());

                        try
                        {
                            newOffcut.CPY_ID = CurrentCompany.ID;
                            // The row is attached to the table before it is filled, so it is part
                            // of the table even if filling throws.
                            this.m_PlateOffcutDt.NewRow(newOffcut);

                            // When the conversion returns true, the new row's profile is added to
                            // m_ProfileDt so the profile column can resolve it.
                            if (offcutDirRow.ToPlateOffcutRow(newOffcut, nestBars, materialCodes, true, true, true))
                            {
                                var profiles = Profile_Factory.GetById(newOffcut.PRF_ID.ToInt32(0));
                                if (profiles != null && profiles.Count > 0)
                                {
                                    this.m_ProfileDt.AddRowFromTable(profiles, false, null);
                                }
                            }

                            // Each created offcut is set to Stock, even when the conversion
                            // returned false.
                            newOffcut.PLO_REUSABLE = (int)PlateOffcutStatus.Stock;
                        }
                        catch (OffcutDir.ProfileNotExistingException exception)
                        {
                            hasError = true;

                            MessageBox.Show(exception.Message,
                                this.Form.Titre,
                                SP_Message_Image.Exclamation,
                                string.Format("{0} : {1}", TradWord("Epaisseur"), exception.Thickness));
                            Log.WriteLog(exception, "Création d'offcut");
                            break;
                        }
                        catch (Exception exception)
                        {
                            Log.WriteLog(exception, "Création d'offcut");
                        }
                    }

                    // All created rows are saved together. After a profile error, both the
                    // temporary database and the form are cancelled.
                    if (!hasError)
                    {
                        database.Save(null);
                        this.Action_Save();
                    }
                    else
                    {
                        database.Cancel();
                        this.Action_Cancel();
                    }
                }

                // After a successful run the last created offcut becomes current. After a cancel
                // its index is normally gone and the position is left unchanged.
                if (newOffcut != null)
                {
                    var index = this.m_PlateOffcutDt.IndexOf(newOffcut);
                    if (index >= 0)
                    {
                        this.m_CurrentPofCutRow = newOffcut;
                        this.Form.bsOffcuts.Position = index;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            finally
            {
                // Binding is resumed and the preview redrawn even when creation returned early or
                // threw.
                this.SuspendBindingNormeLinBase = false;
                this.RefreshPreview();
            }
        }

        #endregion

        #region Modification de la cell

        private void DgvOffcut_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The profile query is rebuilt from the stored categories each time a profile cell
            // starts editing.
            if (e.ColumnIndex == this.m_Profile.Index)
            {
                this.m_Profile.Requete = this.GetProfileRequest();
                // m_MaterialDensity is given the profile's PRF_A value here, not a density.
                this.m_MaterialDensity = this.m_CurrentPofCutRow.PRF_A.ToDouble(0d);
                return;
            }

            if (this.Form.dgvOffcut.Columns[e.ColumnIndex].DataPropertyName == PLATE_OFFCUT_Columns.MAT_ID_CALC)
            {
                // The material is looked up by MAT_ID_CALC. An unknown id leaves the previous
                // value in m_MaterialDensity.
                var material = this.m_MaterialDt.FindPrimaryKey(this.m_CurrentPofCutRow.MAT_ID_CALC.ToInt32(0));
                if (material != null)
                {
                    this.m_MaterialDensity = material.MAT_DENS.ToDouble(0d);
                }
            }
            else if (e.ColumnIndex == this.m_UsedQtyColumn.Index)
            {
                // The used quantity cannot be edited below its current value or below 1; a null
                // value counts as 1.
                this.m_UsedQtyColumn.MinValue = Math.Max(1, this.m_CurrentPofCutRow.PLO_USED_QTY.ToInt32(1));
            }
        }

        private void DgvOffcut_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The weight is recalculated only after edits of the profile or material, and only
            // when the row asks for it.
            if (!this.m_CurrentPofCutRow.IsWeightNeedRecalc())
            {
                return;
            }

            if (e.ColumnIndex == this.m_Profile.Index
                || this.Form.dgvOffcut.Columns[e.ColumnIndex].DataPropertyName == PLATE_OFFCUT_Columns.MAT_ID_CALC)
            {
                // Both lookups use the row values as they stand after the edit. UpdateWeight
                // receives the material's MAT_DENS and the profile's PRF_A.
                var profile = this.m_ProfileDt.FindPrimaryKey(this.m_CurrentPofCutRow.PRF_ID.ToInt32(0));
                var material = this.m_MaterialDt.FindPrimaryKey(this.m_CurrentPofCutRow.MAT_ID_CALC.ToInt32(0));

                if (profile != null)
                {
                    // Material is not null-checked here, unlike profile.
                    this.m_CurrentPofCutRow.UpdateWeight(material.MAT_DENS.ToDouble(0d), profile.PRF_A.ToDouble(0d));
                }
            }
        }

        #endregion

        #endregion

        private void PreviewDockTab_VisibilityChanged(object sender, EventArgs e)
        {
            // Showing the panel again resets the current item, which redraws the preview.
            // RefreshPreview draws nothing while the panel is hidden.
            if (((DockPanel)sender).Visible)
            {
                this.Form.bsOffcuts.ResetCurrentItem();
            }
        }

        private void BtnCmbOffcuts_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            PlateOffcutStatus statusVal;

            // Menu items depend on a single selection. Rotation and drafter edition need an offcut
            // with PLO_USED_QTY 0, and the status buttons follow the current PLO_REUSABLE value.
            if (this.Form.dgvOffcut.SelectedRow.Count == 1)
            {
                // Enable/Disable bouton rotation
                this.Form.btnRotation90.Enabled = this.Form.btnDrafterView.Enabled = this.m_CurrentPofCutRow != null
                                                                                     && this.m_CurrentPofCutRow.PLO_USED_QTY.ToInt32(0) == 0;

                // Enable/Disable bouton change status
                this.Form.btnChangeStatus.Enabled = (this.m_CurrentPofCutRow != null);

                // Enable/Disable bouton set plan/set stock
                statusVal = this.m_CurrentPofCutRow.PLO_REUSABLE.ToEnumType<PlateOffcutStatus>(PlateOffcutStatus.None);
                // Status moves are limited: "used" from STOCK or UNDEFINED, "stock" from DELETE or
                // UNDEFINED. The same rules are enforced in the click handlers.
                this.Form.btnSetUsedOffcut.Enabled = (statusVal == PlateOffcutStatus.Stock) | (statusVal == PlateOffcutStatus.Undefined);
                this.Form.btnSetStockOffcut.Enabled = (statusVal == PlateOffcutStatus.Undefined) | (statusVal == PlateOffcutStatus.Delete);
            }
            else
            {
                this.Form.btnRotation90.Enabled = this.Form.btnChangeStatus.Enabled = this.Form.btnDrafterView.Enabled = false;
            }
        }

        #region Aperçu

        private void DeactivatePreview()
        {
            // Deactivation is done only while the preview panel is visible.
            if (this.Form.pnlPreview != null)
            {
                if (this.Form.pnlPreview.Visible)
                {
                    // Desactive le control 3D 
                    this.Form.preview.Deactivate();
                }
            }
        }

        /// <summary>
        /// Initialise l'aperçu.
        /// </summary>
        private void InitializePreview()
        {
            // Options are loaded before Initialize, and the manager is added before viewports are
            // created for it. Three viewport layouts are then created for that one manager.
            this.Form.preview.Options.LoadFromLocalSettings(m_StorageName, true, true, true);
            this.Form.preview.Options.ControlOptions.MenuOptions.IsVisible = false;
            this.Form.preview.Initialize();
            this.Form.preview.AddManager(ManagerType.NestingRemain);
            this.Form.preview.CreateViewports(ViewportType.Twos, ManagerType.NestingRemain, string.Empty, DataType.Mesh, string.Empty, string.Empty);
            this.Form.preview.CreateViewports(ViewportType.MultipleViewports, ManagerType.NestingRemain, string.Empty, DataType.Mesh, string.Empty, string.Empty);
            this.Form.preview.CreateViewports(ViewportType.OneViewport, ManagerType.NestingRemain, string.Empty, DataType.Mesh, string.Empty, string.Empty);
        }

        /// <summary>
        /// Charge la configuration d'affichage de l'aperçu.
        /// </summary>
        private void LoadPreviewConfiguration()
        {
            if (this.Form.preview != null)
            {
                // A missing or empty configuration keeps the defaults. A configuration that fails
                // to load is logged and leaves the preview as it was.
                var configuration = SpConfiguration.GetAttribute(this.m_StorageName, true);
                if (!string.IsNullOrEmpty(configuration))
                {
                    try
                    {
                        this.Form.preview.LoadConfiguration(configuration);
                        Log.WriteLog(LogEventType.Information, "Configuration de l'aperçu chargée", this.m_StorageName, "");
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception);
                    }
                }
            }
        }

        private void SavePreviewConfiguration()
        {
            // Sauvegarde les paramètres d'affichage dans le fichier de config
            if (this.Form.preview != null)
            {
                // The configuration is read from the live control and stored under m_StorageName,
                // then the preview is deactivated.
                var s = this.Form.preview.GetConfiguration();
                SpConfiguration.SetAttribute(this.m_StorageName, s, true);
                this.Form.preview.Deactivate();
            }
        }

        /// <summary>
        /// Rafraichit l'aperçu du rebut en cours.
        /// </summary>
        private void RefreshPreview()
        {
            // Logs on every call. Drawing happens only with a current row and a visible panel;
            // otherwise, or when the row has no graphics, the preview is deactivated.
            Log.WriteLog(LogEventType.Info, string.Concat(this.Form.Name, " : rafraîchissement de l'aperçu"), "", "");

            if (this.m_CurrentPofCutRow != null && this.Form.pnlPreview?.Visible == true)
            {
                if (this.Form.preview != null)
                {
                    // Active le control 3D 
                    this.Form.preview.Activate(ManagerType.NestingRemain, true);
                }

                var graphics = this.m_CurrentPofCutRow.Graphics;
                if (graphics != null)
                {
                    // Graphics are built off the UI thread. ShowGraphics marshals the assignment
                    // back through Invoke.
                    System.Threading.Tasks.Task.Factory.StartNew(() => this.ShowGraphics(graphics));
                    return;
                }
            }

            this.DeactivatePreview();
        }

        private void ShowGraphics(Jalvavel.Graphics.GraphicsObject graphics)
        {
            // Runs on a task thread. A failure there, including one raised inside Invoke, is
            // logged and not shown to the user.
            try
            {
                if (graphics != null && this.Form.preview != null)
                {
                    // The worker thread gets the application culture so that number formatting
                    // matches the UI.
                    System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
                    this.Form.preview.Invoke(new Action(() => this.Form.preview.Graphics = graphics));
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
        }

        #endregion

        #endregion

        #region  Gestion des barres de status

        private void UpdateStat()
        {
            // Example: 12 rows in the binding source give "Quantité : 12" followed by the
            // translated word for offcuts.
            this.SetStateString(string.Format("Quantité : {0} {1}", this.Form.bsOffcuts.Count,
                                              TradWord("rebut(s)")));
        }

        #endregion

        #region Gestion des DataSet

        /// <summary>
        /// Récupère le paramètrage
        /// </summary>
        private Param_Row GetParamRow()
        {
            // When the parameter is missing, the field stays null and the query runs again on the
            // next call.
            if (this.m_ParamDt == null)
            {
                var paramTable = Param_Factory.GetParam(CurrentCompany.ID, "OPT_OPE_NUM");
                if (paramTable.Count > 0)
                {
                    this.m_ParamDt = paramTable[0];
                }
            }

            return this.m_ParamDt;
        }

        private void LoadWorkstationTables()
        {
            // Each table is loaded only while its field is null. m_LocationTable has no such check
            // and is reloaded on every call when storages exist.
            if (this.m_WsTable == null)
            {
                this.m_WsTable = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.Bar);
            }

            if (this.m_WsCutParamSetTable == null)
            {
                this.m_WsCutParamSetTable = WsCutParamset_Factory.GetAll();
            }

            if (this.m_WsHoleParamSetTable == null)
            {
                this.m_WsHoleParamSetTable = WsHoleParamset_Factory.GetByCpyId(CurrentCompany.ID);
            }

            if (this.m_WsParamTable == null)
            {
                this.m_WsParamTable = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, NestingType.Bar);
            }

            if (this.m_ProfileBizLengthTable == null)
            {
                this.m_ProfileBizLengthTable = ProfileBizLength_Factory.GetByCPY_ID(CurrentCompany.ID);
            }

            if (this.m_PlateBizLenTable == null)
            {
                this.m_PlateBizLenTable = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);
            }

            if (this.m_StorageTable == null)
            {
                this.m_StorageTable = Storage_Factory.GetForCompany(CurrentCompany.ID);
            }

            // m_StorageTable is loaded just above, so it is never null here. Locations are loaded
            // only when storages exist.
            if (this.m_StorageTable.Count > 0)
            {
                this.m_LocationTable = Location_Factory.GetLocationWithStorage(CurrentCompany.ID);
            }
        }

        private Profile_Table GetProfileTable()
        {
            // Plate offcuts use plate categories and bar offcuts use profile categories. The
            // categories and the table are cached together on the first call.
            if (this.m_ProfileDt == null)
            {
                if (!this.m_BarOffcuts)
                {
                    this.m_CategoriesPlate = Enum.GetValues(typeof(Profile_Category))
                        .Cast<Profile_Category>().Where(cat => cat.IsPlate()).ToArray();
                }
                else
                {
                    this.m_CategoriesPlate = Enum.GetValues(typeof(Profile_Category))
                        .Cast<Profile_Category>().Where(cat => cat.IsProfile()).ToArray();
                }

                this.m_ProfileDt = Profile_Factory.GetByCategories(this.m_CategoriesPlate);
            }

            return this.m_ProfileDt;
        }

        private Treatment_Table GetTreatmentTable()
        {
            if (this.m_TreatmentDt == null)
            {
                this.m_TreatmentDt = Treatment_Factory.GetAll();
            }

            return this.m_TreatmentDt;
        }

        private Profile_Table GetProfileAllTable()
        {
            if (this.m_ProfileAllDt == null)
            {
                this.m_ProfileAllDt = Profile_Factory.GetAll();
            }

            return this.m_ProfileAllDt;
        }

        private Material_Cod_Mat_Table GetMaterialCodMatTable()
        {
            if (this.m_MaterialCodMat_Table == null)
            {
                this.m_MaterialCodMat_Table = Material_Cod_Mat_Factory.GetAllWithMaterialCodNam();
            }

            return this.m_MaterialCodMat_Table;
        }

        private Material_Table GetMaterialTable()
        {
            if (this.m_MaterialDt == null)
            {
                SP_DataTable table = null;
                // The adapter is kept in a static field, so it is shared by every instance of this
                // form.
                m_MaterialAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(
                    string.Format("SELECT MAT_ID, MAT_NAM, MAT_DENS FROM MATERIAL WHERE MAT_ID <> {0}", int.MaxValue),
                    ref table);
                table.PrimaryKey = new[] { table.Columns[MATERIAL_Columns.MAT_ID] };
                this.m_MaterialDt = new Material_Table(table);
            }

            return this.m_MaterialDt;
        }

        private Material_Cod_Table GetMaterialCodTable()
        {
            if (this.m_MaterialCodDt == null)
            {
                this.m_MaterialCodDt = Material_Cod_Factory.GetAll();
            }

            return this.m_MaterialCodDt;
        }

        private Storage_Table GetStorageTable()
        {
            // Storage_Factory.GetAll is used here, while the workstation loader and offcut
            // creation use the company-scoped query. Whichever runs first fills the shared field.
            if (this.m_StorageTable == null)
            {
                this.m_StorageTable = Storage_Factory.GetAll();
            }

            return this.m_StorageTable;
        }

        private Location_Table GetLocationTable()
        {
            // Loads every location when none are cached, whereas LoadWorkstationTables loads the
            // company's locations that have a storage.
            if (this.m_LocationTable == null)
            {
                this.m_LocationTable = Location_Factory.GetAll();
            }

            return this.m_LocationTable;
        }

        private void SetupDrafterContext()
        {
            // The drafter context is set up once per form, and only when a cut or bend machine is
            // in use. Otherwise it is retried on the next call.
            if (this.m_WorkStationDetected == false)
            {
                // On ne fait appel à Actcut que si une machine de découpe ou de pliage existe
                var activeWs = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);
                // The first cut or bending workstation returned names the context. When there is
                // none, the flag stays false and the query runs again on the next drafter action.
                if (activeWs != null)
                {
                    var wsNam = activeWs
                        .Where(ws => ws.WS_TYP.ToEnumType<WsType>() == WsType.Cut || ws.WS_TYP.ToEnumType<WsType>() == WsType.Bending)
                        .Select(ws => ws.WS_NAM.ToString())
                        .FirstOrDefault();
                    if (string.IsNullOrEmpty(wsNam) == false)
                    {
                        SolrozoHelper.SetupContext(ActcutManager.DetectedVersion, wsNam);
                        this.m_WorkStationDetected = true;
                    }
                }
            }
        }

        private string GetProfileRequest()
        {
            // Reads m_CategoriesPlate as GetProfileTable filled it.
            return Profile_Factory.RequestGetByCategories(m_CategoriesPlate, false);
        }

        #region Enregistrement

        private static bool TransformOffcutIfRequired(PlateOffcut_Row offcut, List<int> selectedOffcutIds)
        {
            // Returns true only when the file exists and decoding changed the row. A missing file
            // queues the offcut id once, and an empty path does neither.
            var offcutUpdated = false;
            var filePath = SolrozoPathHelper.GetDprOffcutFilePath(offcut.PLO_NAM.ToStringValue());
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                if (File.Exists(filePath))
                {
                    offcutUpdated = DecomposeDprOffcut(offcut, filePath);
                }
                else if (!selectedOffcutIds.Contains(offcut.PLO_ID.ToInt32(0)))
                {
                    selectedOffcutIds.Add(offcut.PLO_ID.ToInt32(0));
                }
            }

            return offcutUpdated;
        }

        private static bool DecomposeDprOffcut(PlateOffcut_Row offcut, string dprFilePath)
        {
            // Builds a face from the file's contours, serializes it and compares it with PLO_GEO,
            // then compares length and width. Errors are logged and the flag reached so far is
            // returned, so a geometry change followed by a failure still reports true.
            var updated = false;

            try
            {
                DprOffcutInfo info = SolrozoHelper.GetOffcutInfo(dprFilePath, true, true);

                var profilePath = new Face3D();

                foreach (var c in info.Contours)
                {
                    var p = c.ToPath3D(0);
                    // Rounding to 0.01 keeps tiny float noise from the file from producing
                    // different bytes on each refresh.
                    p.Round(0.01);

                    // The first contour is the outline; every later one is an inner loop. A file
                    // with no contours leaves the face without an outline.
                    if (ReferenceEquals(c, info.Contours.First()))
                    {
                        profilePath.Outline = p;
                    }
                    else
                    {
                        profilePath.Inlines.Add(p);
                    }
                }

                var newGeo = FaceSerializer.GetBytesFromFace3D(profilePath);
                // DBNull or a value that is not a byte array gives null here, so the new geometry
                // is written.
                var geo = offcut.PLO_GEO as byte[];
                // The geometry is replaced only when the serialized bytes differ, so unchanged
                // files do not mark the row modified.
                if (geo == null || geo.Length != newGeo.Length || !geo.SequenceEqual(newGeo))
                {
                    offcut.PLO_GEO = newGeo;
                    offcut.RefreshManager();
                    updated = true;
                }

                // The comparison is exact: a stored 1200 against a file value of 1200.004 rewrites
                // both dimensions.
                if (offcut.PLO_LEN.ToDouble(0.0) != info.GetMmLength() || offcut.PLO_WDT.ToDouble(0.0) != info.GetMmWidth())
                {
                    offcut.PLO_LEN = info.GetMmLength();
                    offcut.PLO_WDT = info.GetMmWidth();
                    updated = true;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, "Decompose DPR offcut");
            }

            return updated;
        }

        private static bool ExportOffcutFromDrafter(PlateOffcut_Row offcut, List<int> selectedOffcutIds)
        {
            // The drafter proxy is disposed when the method returns. The result is true only when
            // the export and the decoding changed the row.
            var offcutUpdated = false;
            using var drafter = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(null, null));

            // Offcuts unknown to the drafter are queued once each for recalculation instead of
            // being exported.
            if (drafter.Obj.OffcutExists(offcut.PLO_NAM.ToStringValue()))
            {
                var filePath = SolrozoPathHelper.GetDprOffcutFilePath(offcut.PLO_NAM.ToStringValue());
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // The offcut is exported with its material code name and PRF_A, and its .dpr
                    // file is then read back into the row.
                    drafter.Obj.ExportOffcutToSolrozoCam(offcut.PLO_NAM.ToStringValue(), null, offcut.MAT_COD_NAM.ToString(), offcut.PRF_A.ToDouble(0d));
                    offcutUpdated = DecomposeDprOffcut(offcut, filePath);
                }
            }
            else if (!selectedOffcutIds.Contains(offcut.PLO_ID.ToInt32(0)))
            {
                selectedOffcutIds.Add(offcut.PLO_ID.ToInt32(0));
            }

            return offcutUpdated;
        }

        private void SaveInventoriesToStockManager()
        {
            // Sends the in-stock offcuts that have a location to the stock service in one call,
            // reports success, disables save and cancel, then leaves inventory mode.
            var inventories = new List<IPlateOffcutInventorySaveDto>();

            try
            {
                // On envoie les rebuts en stock ayant un emplacement
                foreach (PlateOffcut_Row row in this.m_PlateOffcutDt)
                {
                    // Only offcuts in stock that have a positive location are sent. Others are
                    // skipped silently.
                    if (row.PLO_REUSABLE.ToInt32(0) != (int)PlateOffcutStatus.Stock)
                    {
                        continue;
                    }

                    if (row.LOC_ID.ToInt32(0) <= 0)
                    {
                        continue;
                    }

                    // TreatmentId stays null when TRT_ID is empty. Other fields fall back to 0,
                    // 0.0, or the tracking value's ToString.
                    var inventory = new PlateOffcutInventorySaveDto()
                    {
                        Id = row.PLO_ID.ToInt32(0),
                        ProfileId = row.PRF_ID.ToInt32(0),
                        MaterialId = row.MAT_ID.ToInt32(0),
                        TreatmentId = row.TRT_ID.ToInt32Nullable(),
                        TrackingNumber = row.PLO_CST.ToString(),
                        LocationId = row.LOC_ID.ToInt32(0),
                        InventoryQuantity = row.INV_QTY.ToInt32(0),
                        Length = row.PLO_LEN.ToDouble(0.0),
                        Width = row.PLO_WDT.ToDouble(0.0),
                    };

                    inventories.Add(inventory);
                }

                // The company id comes from PlmContext rather than m_CpyId. An empty list is still
                // sent.
                this.StockMgrApiCaller.CreatePlateOffcutInventories(this.PlmContext.CpyId, inventories);

                MessageBox.Show(TradWord("Mise à jour des inventaires PLATES effectuée."),
                    TradWord("Mise à jour des inventaires PLATES effectuée."),
                    SP_Message_Image.Information);
                this.InvokeMethod(new MethodInvoker(this.DisableSaveButton));
                this.InvokeMethod(new MethodInvoker(this.DisableCancelButton));
                // Leaving inventory mode cancels, and reloads, after the send, so the grid shows
                // the stored state.
                this.SetInventoryMode(false);
            }
            catch (ApiException exception)
            {
                // A NotFound response from the stock service is swallowed without a message; every
                // other API error is shown.
                if (exception.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(exception);
                }
            }
            catch (Exception exception)
            {
                // After any failure, the inventory mode and the save and cancel buttons are left
                // as they were.
                MessageBox.Show(exception);
            }
        }

        private void SetInventoryMode(bool enabled)
        {
            // Switching mode discards pending edits, so the user must confirm first; Cancel leaves
            // the mode unchanged.
            if (this.Form.tsBtnCancel.Enabled
                && this.AskUserConfirmLossChanges() == DialogResult.Cancel)
            {
                return;
            }

            this.SetInventoryColumnsVisible(enabled);

            this.Form.btnShowScrap.Enabled = !enabled;
            this.Form.btnAvailableOffcuts.Enabled = !enabled;
            this.Form.btnInventory.Checked = enabled;
            this.Form.dgvOffcut.EditGrid = enabled;

            // The flag is set before the reload so that LoadingDataAuto passes the new mode to the
            // loader.
            this.isInMultipleSelection = enabled;

            // The cancel and reload always run, because the data source depends on the inventory
            // flag set just above.
            this.Action_Cancel();
            this.Form.dgvOffcut.LoadDataAuto();

            if (enabled)
            {
                // On entry into inventory mode, save is enabled right after the reload, before any
                // edit.
                this.InvokeMethod(new MethodInvoker(this.EnableSaveButton));
            }
        }

        private void SetInventoryColumnsVisible(bool visible)
        {
            // Columns are looked up by the names given in InitializeColumns, where they are built
            // only with the stock service.
            this.Form.dgvOffcut.Columns[PLATE_OFFCUT_Columns.INV_QTY].Visible = visible;
            this.Form.dgvOffcut.Columns[Constants.cColDorrevikLocId].Visible = visible;
            this.Form.dgvOffcut.Columns[Constants.cColDorrevikSubLocId].Visible = visible;
        }

        private void DisableSaveButton()
        {
            this.Enable_BtnSave(false);
        }

        private void DisableCancelButton()
        {
            this.Enable_BtnCancel(false);
        }

        private void EnableSaveButton()
        {
            this.Enable_BtnSave(true);
        }

        #endregion

        #endregion

        #region Colonnes DataGridView

        private void InitializeColumns()
        {
            // Rebuilds the columns in display order. Bar offcuts lack the name, material-code,
            // width, length and tracking columns and get a status column. The stock service adds
            // inventory-quantity, storage and location columns, hidden until inventory mode. The
            // lookup tables must be loaded first, because the search columns are built on them.
            this.Form.dgvOffcut.Columns.Clear();

            var imgCol = ElnoRa.SP_DataGridViewColumn.AddImageColumn(PLATE_OFFCUT_Columns.PLO_ID/* Bidon: juste besoin d'une valeur non null */,
                SP_ImageColumnType.Select, true);
            imgCol.Frozen = true;
            imgCol.Name = Constants.cColIdDelete;
            imgCol.ReadOnly = true;
            this.Form.dgvOffcut.Columns.Add(imgCol);

            if (!this.m_BarOffcuts)
            {
                var nameColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(string.Empty, string.Empty, true);
                nameColumn.Name = "colPloNam";
                nameColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_NAM;
                nameColumn.HeaderText = TradWord("Nom");
                nameColumn.Width = 120;
                nameColumn.Frozen = true;
                nameColumn.ReadOnly = true;
                this.Form.dgvOffcut.Columns.Add(nameColumn);
                this.Form.dgvOffcut.SetColumnRecherche(nameColumn);
            }

            // Built on m_ProfileDt in query mode. The query itself is set in CellBeginEdit.
            this.m_Profile = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PLATE_OFFCUT_Columns.PRF_ID,
                          PROFILE_Columns.PRF_NAM, PROFILE_Columns.PRF_ID, this.m_ProfileDt);
            this.m_Profile.HeaderText = TradWord("Profil");
            this.m_Profile.ReadOnly = false;
            this.m_Profile.ModeRequete = true;
            this.Form.dgvOffcut.Columns.Add(this.m_Profile);

            if (!this.m_BarOffcuts)
            {
                var materialCodColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PLATE_OFFCUT_Columns.MAT_COD_ID,
                       MATERIAL_COD_Columns.MAT_COD_NAM, MATERIAL_COD_Columns.MAT_COD_ID, this.m_MaterialCodDt);
                materialCodColumn.HeaderText = TradWord("Code Matière");
                materialCodColumn.DataPropertyName = PLATE_OFFCUT_Columns.MAT_COD_ID;
                materialCodColumn.ForceSearchButton = true;
                materialCodColumn.ReadOnly = false;
                this.Form.dgvOffcut.Columns.Add(materialCodColumn);
            }

            var dbSearchTextBoxColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PLATE_OFFCUT_Columns.MAT_ID,
                   MATERIAL_Columns.MAT_NAM, MATERIAL_Columns.MAT_ID, this.m_MaterialDt);
            // The column is bound to MAT_ID_CALC, while the lookup key in the material table is
            // MAT_ID.
            dbSearchTextBoxColumn.DataPropertyName = PLATE_OFFCUT_Columns.MAT_ID_CALC;
            dbSearchTextBoxColumn.HeaderText = TradWord("Matériau");
            dbSearchTextBoxColumn.ForceSearchButton = true;
            dbSearchTextBoxColumn.ReadOnly = false;
            this.Form.dgvOffcut.Columns.Add(dbSearchTextBoxColumn);

            var thicknessColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(PROFILE_Columns.PRF_A, string.Empty);
            thicknessColumn.VideSiZero = false;
            thicknessColumn.Unite = this.m_Unit;
            thicknessColumn.Type = MeasurementType.Length;
            thicknessColumn.AffichageUnite = true;
            thicknessColumn.ReadOnly = true;
            thicknessColumn.DataPropertyName = PROFILE_Columns.PRF_A;
            this.Form.dgvOffcut.Columns.Add(thicknessColumn);

            if (!this.m_BarOffcuts)
            {
                var widthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(PLATE_OFFCUT_Columns.PLO_WDT, string.Empty);
                widthColumn.VideSiZero = false;
                widthColumn.Unite = this.m_Unit;
                widthColumn.Type = MeasurementType.Length;
                widthColumn.AffichageUnite = true;
                widthColumn.ReadOnly = true;
                widthColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_WDT;
                this.Form.dgvOffcut.Columns.Add(widthColumn);

                var lengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(PLATE_OFFCUT_Columns.PLO_LEN, string.Empty);
                lengthColumn.VideSiZero = false;
                lengthColumn.Unite = this.m_Unit;
                lengthColumn.Type = MeasurementType.Length;
                lengthColumn.AffichageUnite = true;
                lengthColumn.ReadOnly = true;
                lengthColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_LEN;
                this.Form.dgvOffcut.Columns.Add(lengthColumn);
            }

            var weightColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(PLATE_OFFCUT_Columns.PLO_PDS, string.Empty);
            weightColumn.VideSiZero = false;
            weightColumn.Unite = this.m_Unit;
            weightColumn.Type = MeasurementType.Weight;
            weightColumn.AffichageUnite = true;
            weightColumn.ReadOnly = true;
            weightColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_PDS;
            this.Form.dgvOffcut.Columns.Add(weightColumn);

            this.m_UsedQtyColumn = new IntegerInputColumn();
            // MinValue 1 is only the starting value. CellBeginEdit resets it for each row.
            this.m_UsedQtyColumn.MinValue = 1;
            this.m_UsedQtyColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_USED_QTY;
            this.m_UsedQtyColumn.HeaderText = TradWord("Utilisé");
            this.m_UsedQtyColumn.Name = "Utilisé";
            this.m_UsedQtyColumn.ReadOnly = false;
            this.Form.dgvOffcut.Columns.Add(this.m_UsedQtyColumn);

            var quantityColumn = new IntegerInputColumn();
            // Total quantity is read-only, with a minimum of 0.
            quantityColumn.MinValue = 0;
            quantityColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_QTY;
            quantityColumn.HeaderText = TradWord("Quantité");
            quantityColumn.Name = "colPloQty";
            quantityColumn.ReadOnly = true;
            this.Form.dgvOffcut.Columns.Add(quantityColumn);

            if (this.UseStockManager)
            {
                var inventoryQtyColumn = new IntegerInputColumn();
                inventoryQtyColumn.MinValue = 0;
                inventoryQtyColumn.DataPropertyName = PLATE_OFFCUT_Columns.INV_QTY;
                inventoryQtyColumn.HeaderText = TradWord("Qté inventaire");
                inventoryQtyColumn.Name = PLATE_OFFCUT_Columns.INV_QTY;
                inventoryQtyColumn.ReadOnly = false;
                inventoryQtyColumn.Visible = false;
                this.Form.dgvOffcut.Columns.Add(inventoryQtyColumn);
            }

            var dataGridViewCol = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PLATE_OFFCUT_Columns.USED_FOR_UNAVAILABLE_OFFCUT, PLATE_OFFCUT_Columns.PLO_STATUS, true);
            dataGridViewCol.HeaderText = TradWord("Trait");
            dataGridViewCol.ReadOnly = true;
            this.Form.dgvOffcut.Columns.Add(dataGridViewCol);

            if (!this.m_BarOffcuts)
            {
                var trackingColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PLATE_OFFCUT_Columns.PLO_CST, PLATE_OFFCUT_Columns.PLO_STATUS, true);
                trackingColumn.HeaderText = TradWord("N° de suivi");
                trackingColumn.ReadOnly = true;
                this.Form.dgvOffcut.Columns.Add(trackingColumn);
            }

            var remarkColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(string.Empty, string.Empty, true);
            remarkColumn.DataPropertyName = PLATE_OFFCUT_Columns.PLO_REM;
            remarkColumn.HeaderText = TradWord("Remarque");
            remarkColumn.ReadOnly = this.IsRemarkReadOnly;
            this.Form.dgvOffcut.Columns.Add(remarkColumn);

            var treatmentColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PLATE_OFFCUT_Columns.TRT_ID,
                TREATMENT_Columns.TRT_NOM, TREATMENT_Columns.TRT_ID, TREATMENT_Columns.TRT_DES, this.m_TreatmentDt, 0);
            treatmentColumn.HeaderText = TradWord("Traitement");
            treatmentColumn.ReadOnly = false;
            treatmentColumn.ModeRequete = true;
            treatmentColumn.ForceSearchButton = true;
            this.Form.dgvOffcut.Columns.Add(treatmentColumn);

            // The data source is set before the stock-service columns, which are added to the grid
            // already bound.
            this.Form.dgvOffcut.DataSource = this.Form.bsOffcuts;
            this.Form.dgvOffcut.ShowColumnContextMenu = true;

            if (this.UseStockManager)
            {
                var storageColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                    PLATE_OFFCUT_Columns.STR_ID, STORAGE_Columns.STR_NAM,
                    STORAGE_Columns.STR_ID,
                    this.m_StorageTable);
                storageColumn.DataPropertyName = PLATE_OFFCUT_Columns.STR_ID;
                storageColumn.HeaderText = TradWord("Stockage");
                // This name and the location column's name are the ones SetInventoryColumnsVisible
                // toggles.
                storageColumn.Name = Constants.cColDorrevikLocId;
                storageColumn.ForceSearchButton = true;
                storageColumn.ReadOnly = false;
                storageColumn.Visible = false;
                this.Form.dgvOffcut.Columns.Add(storageColumn);

                // m_LocationTable must be loaded before the columns are built; if it is null this
                // line throws.
                if (this.m_LocationTable.Count > 0)
                {
                    this.m_WsLocation = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                        PLATE_OFFCUT_Columns.LOC_ID, LOCATION_Columns.LOC_NAM,
                        LOCATION_Columns.LOC_ID,
                        this.m_LocationTable);
                    this.m_WsLocation.DataPropertyName = PLATE_OFFCUT_Columns.LOC_ID;
                    this.m_WsLocation.HeaderText = TradWord("Emplacement");
                    this.m_WsLocation.Name = Constants.cColDorrevikSubLocId;
                    this.m_WsLocation.ForceSearchButton = true;
                    this.m_WsLocation.ReadOnly = false;
                    this.m_WsLocation.Visible = false;
                    this.m_WsLocation.ModeRequete = true;
                    // The location query is set per row when the cell is entered.
                    this.m_WsLocation.Enter += this.WsLocation_Enter;

                    this.Form.dgvOffcut.Columns.Add(this.m_WsLocation);
                }
            }

            if (this.m_BarOffcuts)
            {
                var statusOffcutColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PLATE_OFFCUT_Columns.PLO_REUSABLE,
                                                        PLATE_OFFCUT_Columns.PLO_STATUS,
                                                        true);
                statusOffcutColumn.HeaderText = TradWord("Statut") + " (" + TradWord("Unité") + ")";
                statusOffcutColumn.ReadOnly = true;
                this.Form.dgvOffcut.Columns.Add(statusOffcutColumn);
            }
        }

        private void WsLocation_Enter(object sender, EventArgs e)
        {
            // Reads the grid's current row at the moment the location cell is entered.
            var currentRow = this.Form.dgvOffcut.CurrentRow.DataBoundItem as PlateOffcut_Row;
            // Location choices are narrowed to the row's storage when one is set; otherwise every
            // company location is offered.
            if (currentRow != null && currentRow.STR_ID.ToInt32(0) > 0)
            {
                this.m_WsLocation.Requete = Location_Factory.GetRequestNameAndIdByStorage(currentRow.STR_ID.ToString());
            }
            else
            {
                // Example: a row with STR_ID 4 is offered only the locations of storage 4. A row
                // without a storage gets the company query for m_CpyId.
                this.m_WsLocation.Requete = Location_Factory.GetQueryForCompany(m_CpyId);
            }
        }

        #endregion

        #region Autre gestion d'affichage

        private bool OffcutCanBeDelete()
        {
            // On a selectionné un élément seul
            if (this.Form.dgvOffcut.SelectedRow.Count == 1)
            {
                // A single row is deletable only if it is current and allows deletion. With
                // several rows, the first one that refuses stops the scan. Rows not bound to an
                // offcut are ignored, and no selection means no delete.
                return this.m_CurrentPofCutRow != null && this.m_CurrentPofCutRow.CanDeleteObject();
            }
            else if (this.Form.dgvOffcut.SelectedRow.Count > 1)
            {
                var retVal = true;

                // On a selectionné plusieurs éléments
                foreach (DataGridViewRow dgvRow in this.Form.dgvOffcut.SelectedRow)
                {
                    PlateOffcut_Row offcut = null;

                    // A failure while reading the bound item is logged, and that row is then
                    // treated as not bound to an offcut.
                    try
                    {
                        if (!dgvRow.DataBoundItem.IsNullOrDbNull())
                        {
                            if (dgvRow.DataBoundItem is PlateOffcut_Row)
                            {
                                offcut = (PlateOffcut_Row)dgvRow.DataBoundItem;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }

                    // On execute les verifications sur l'offcut
                    if (offcut != null)
                    {
                        // Each bound offcut overwrites retVal, so rows that are not offcuts leave
                        // it true. A multi-selection made only of such rows returns true.
                        retVal = offcut.CanDeleteObject();

                        if (!retVal)
                        {
                            break;
                        }
                    }
                }

                return retVal;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
