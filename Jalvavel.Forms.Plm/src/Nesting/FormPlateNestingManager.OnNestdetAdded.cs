/*
 * Extends the plate nesting manager so that changes to parts, bars, materials and workstations
 * redraft part files, toggle toolbar buttons, and build its grid, preview, stock tree and nester
 * dock panel. Each override calls its base method first and then adds plate-specific work. The
 * grid, preview and stock tree are created lazily and cached in fields, so event handlers are
 * attached only once. Workstation and material changes reload related data and then run the
 * material operation on each affected part row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WsHoleParamset;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        #region Method
        /// <summary>
        /// The base call always receives false, whatever isCutPlateNesting is; the flag only
        /// chooses the drafting path below.
        /// </summary>
        protected override void OnNestdetAdded(string[] nestdetUids, bool isCutPlateNesting = false)
        {
            base.OnNestdetAdded(nestdetUids, false);
            
            if (!isCutPlateNesting)
            {  
                // The file mode depends on the save button: WholeManager while it is enabled,
                // WholeAuto otherwise. Part sizes are recomputed only on this path, not after
                // cut-plate drafting.
                var drafterFMode = Form.tsBtnSave.Enabled ? FileCreationMode.WholeManager : FileCreationMode.WholeAuto;
                DrafterPart(nestdetUids, drafterFMode);

                ComputedPartSize();
            }
            else
            {
                DrafterPart(nestdetUids, FileCreationMode.Auto);
            }
        }
        protected override void OnPlateOffcutReload(List<string> nestdetUids)
        {
            base.OnPlateOffcutReload(nestdetUids);
            
            // A null or empty list leaves the workstation combo as it is.
            if(nestdetUids != null && nestdetUids.Count > 0)
            {
                InitCboWorkstationList();
            }
        }
        protected override void OnCmbPartPopupOpen(List<Nestdet_Row> bradavanNestdet)
        {
            base.OnCmbPartPopupOpen(bradavanNestdet);

            Form.btnCutToLength.Visible = false;
            // With a null list, Count is null, so both comparisons are false and both buttons stay
            // disabled. Drafting needs exactly one part; regenerating needs at least one.
            Form.btnPartDrafter.Enabled = !IsPlateNesting && bradavanNestdet?.Count == 1 && !isReadOnly;
            Form.btnRegenerateDpr.Enabled = !IsPlateNesting && bradavanNestdet?.Count > 0 && !isReadOnly;
            // In read-only mode the workstation combo keeps its state. Otherwise it is enabled
            // only when no selected row has a positive used quantity; for example, rows with
            // QTY_USE 0 and 2 disable it.
            if (!isReadOnly)
                Form.cbSelectWorkstation.Enabled = bradavanNestdet == null || !bradavanNestdet.Any(nd => nd.QTY_USE.ToInt32(0) > 0);
        }
        protected override void OnCmbOptimizeCuttingPopupOpen(List<string> bradavanBarGuids)
        {
            base.OnCmbOptimizeCuttingPopupOpen(bradavanBarGuids);

            // The nesting drafter needs exactly one bar, no plate nesting and write access.
            Form.btnNestingDrafter.Enabled = !IsPlateNesting && bradavanBarGuids?.Count == 1 && !isReadOnly;

            if (Form.btnNestingDrafter.Enabled)
            {
                // Under the PlateNesting hardlock version, a selected bar row narrows this further
                // to bars at stage 0. Without a selected bar row the earlier value stands.
                if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ActcutManager.HardlockVersion.PlateNesting)
                {
                    if (this.selectedOptimizeCutting?.NestBarRow != null)
                        Form.btnNestingDrafter.Enabled = this.selectedOptimizeCutting.BAR_STAGE.ToInt32(0) == 0;
                }
            }

            // The report button is disabled for no bars and enabled for several. For a single bar
            // it needs stage 3 or more when a bar row is selected, so stage 2 disables it; with no
            // selected row it keeps its previous state.
            if (bradavanBarGuids == null || bradavanBarGuids.Count == 0)
            {
                Form.btnUpdateReport.Enabled = false;
            }
            else
            {
                if (bradavanBarGuids.Count == 1)
                {
                    if (this.selectedOptimizeCutting?.NestBarRow != null)
                        Form.btnUpdateReport.Enabled = this.selectedOptimizeCutting.BAR_STAGE.ToInt32(0) >= 3;
                }
                else
                    Form.btnUpdateReport.Enabled = true;
            }
            
        }
        /// <summary>
        /// New parts are drafted and deleted parts have their files cleaned, both in WholeManager
        /// mode; a null or empty list skips its step.
        /// </summary>
        protected override void OnPartGroupingChanged(List<string> bradavanNewPartGuids, List<string> bradavanDeletedPartGuid)
        {
            if (bradavanNewPartGuids != null && bradavanNewPartGuids.Count > 0)
            {
                DrafterPart(bradavanNewPartGuids.ToArray(), FileCreationMode.WholeManager);
            }

            if (bradavanDeletedPartGuid != null && bradavanDeletedPartGuid.Count > 0)
            {
                drafterPartCreator.Clean(bradavanDeletedPartGuid.ToArray(), FileCreationMode.WholeManager);
            }
        }
        /// <summary>
        /// Building only while dgvPart is null keeps CellFormatting from being attached twice on
        /// repeated calls.
        /// </summary>
        protected override Control BuildDgvPart()
        {
            if (dgvPart == null)
            {
                base.BuildDgvPart();
                dgvPart.CellFormatting += DgvPart_CellFormatting;
            }
            return dgvPart;
        }
        protected override Control BuildPreviewControl()
        {
            if (preview == null)
            {
                // The base result is cast to PreviewControl; a null result skips all viewport
                // setup and is returned as is.
                preview = (PreviewControl)base.BuildPreviewControl();

                if (preview != null)
                {
                    preview.AddManager(ManagerType.PlateNestingPreview);                              // ManagerNester

                    // Viewports are created for the Base, Dxfs, PlateNestingPreview and Part
                    // managers, each after its manager has been added. PreviewEyeshot2D chooses a
                    // Solid2D top view instead of DefaultTop.
                    preview.CreateViewports(ViewportType.CAM2D, ManagerType.Base, "");
                    if (!Param.PreviewEyeshot2D)
                        preview.CreateViewports(ViewportType.DefaultTop, ManagerType.Base, "");
                    else
                        preview.CreateViewports(ViewportType.Solid2D, ManagerType.Base, "");
                    preview.CreateViewports(ViewportType.DefaultNester_Special, ManagerType.Dxfs, "");
                    preview.CreateViewports(ViewportType.Isometric, ManagerType.PlateNestingPreview, "");
                    preview.AddManager(ManagerType.Part);
                    preview.CreateViewports(ViewportType.Right, ManagerType.Part, "");
                    preview.CreateViewports(ViewportType.Isometric, ManagerType.Part, "");
                }
            }
            return preview;
        }

        // ManagerStock
        protected override Control BuildTreeViewStockControl()
        {
            // The four handlers are attached only when the tree is first built;
            // DisposeTreeViewStockControl must detach the same four.
            if (treeViewStock == null)
            {
                base.BuildTreeViewStockControl();

                // gestion boutons explosion/fraisage pour les formes externes
                treeViewStock.DrafterButtonClick += TreeViewStockControl_DrafterButtonClick;
                treeViewStock.ExplodeButtonClick += ListTreatmentEvent;
                treeViewStock.ExplodeButtonEnabledValueRequired += NestStockEvent;
                treeViewStock.RotationChute90Click += RotateStockEvent;

              
                // Multi-selection is turned on for the stock tree after its handlers are attached.
                treeViewStock.TvStockMultiSelect = true;
            }
            return treeViewStock;
        }
        protected override void DisposeTreeViewStockControl()
        {
            // Handlers are removed before the base dispose, while treeViewStock is still set; this
            // mirrors the subscriptions in BuildTreeViewStockControl.
            if (treeViewStock != null)
            {
                // Events
                treeViewStock.DrafterButtonClick -= TreeViewStockControl_DrafterButtonClick;
                treeViewStock.ExplodeButtonClick -= ListTreatmentEvent;
                treeViewStock.ExplodeButtonEnabledValueRequired -= NestStockEvent;
                treeViewStock.RotationChute90Click -= RotateStockEvent;
            }
            base.DisposeTreeViewStockControl();
        }
        protected override void OnNestdetMatCodIdChanged(Nestdet_Row nestdetRow)
        {
            base.OnNestdetMatCodIdChanged(nestdetRow);
            
            // The nester button is disabled whenever a part's material code changes.
            Form.btnNester.Enabled = false;

            // The company's material code table is loaded on first use and cached in
            // materialCodTable for later calls.
            if (materialCodTable == null)
            {
                materialCodTable = NormeLin.Base.Material_Cod.Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
            }
            var matCodRow = materialCodTable.FindPrimaryKey(nestdetRow.CALC_MAT_COD_ID);
            // The name is copied only when CALC_MAT_COD_ID matches a row; otherwise MAT_COD_NAM
            // keeps its old value.
            if (matCodRow != null)
            {
                nestdetRow.MAT_COD_NAM = matCodRow.MAT_COD_NAM;
            }

            ExecuteNestdetMatOperation(nestdetRow);
        }

        protected override void OnFormWorkstationManagerClosed(int wsId)
        {
            base.OnFormWorkstationManagerClosed(wsId);

            // Binding is suspended from here until the last line, so the row updates below run
            // with SuspendBindingNormeLinBase set.
            SuspendBindingNormeLinBase = true;

            // Selects part rows whose nesting has a bar placed on workstation wsId.
            var nestdetRows = nestdetTable.SelectDataRows($"{Nestdet.NES_ID_FIELD} IN (SELECT {Nestdet.NES_ID_FIELD} FROM {Nestbar.TABLE_NAME} WHERE {Nestbar.WS_ID_FIELD} = {wsId})");

            if (nestdetRows.Length > 0)
            {
                // The cached _wspgTable is cleared only when at least one part row is affected.
                _wspgTable = null;

                var isManagerDirty = false;
                Nestdet_Row nestdetRow;
                for (int i = 0; i < nestdetRows.Length; i++)
                {
                    nestdetRow = nestdetRows[i].ToSpRow<Nestdet_Row>();

                    ExecuteNestdetMatOperation(nestdetRow);

                    // The file manager is marked stale if its NestingId matches the nesting of any
                    // affected row; after the first match the check is skipped.
                    if (!isManagerDirty && pAgiFileManager?.NestingId == nestdetRow.NES_ID.ToInt32(0))
                    {
                        isManagerDirty = true;
                    }
                }

                if (pAgiFileManager != null && isManagerDirty)
                {
                    // The stale file manager is disposed and set to null.
                    pAgiFileManager.Dispose();
                    pAgiFileManager = null;
                }

                // on recharge les données pour le tableau des percages
                var oldFilterHolePara = _wshpTable.Filter;
                // The hole parameter set table is reloaded for the company, and the previous
                // filter is reapplied to the new table.
                _wshpTable = WsHoleParamset_Factory.GetByCpyId(CurrentCompany.ID);
                _wshpTable.Filter = oldFilterHolePara;

            }

            SuspendBindingNormeLinBase = false;
        }
        protected override void OnNestdetMatIdChanged(List<Nestdet_Row> bradavanNestdetRow)
        {
            base.OnNestdetMatIdChanged(bradavanNestdetRow);
            
            if (bradavanNestdetRow != null && bradavanNestdetRow.Count > 0)
                Form.btnNester.Enabled = false;

            // The material id comes only from the first row and is applied to every listed part
            // id.
            if (bradavanNestdetRow != null && bradavanNestdetRow.Count > 0)
            {
                var nedIds = bradavanNestdetRow.Select(nd => nd.NED_ID.ToInt32(0)).ToArray();
                var matId = bradavanNestdetRow[0].MAT_ID.ToInt32(0);
                LoadMatCadValues(nedIds, null, matId);

                // Drafter les parts ayant leur valeurs mises à jour
                var nedGuid = bradavanNestdetRow.Where(nd => nd.NED_ERR.ToInt32(0) == 0).Select(nd => nd.NED_GUID.ToString()).ToArray();
                if (nedGuid.Length > 0)
                {
                    DrafterPart(nedGuid, FileCreationMode.WholeManager);
                }
            }
        }
        protected override void LoadDockPanels()
        {
            base.LoadDockPanels();

            // Nester
            pDpNester = new DockPanel(GetBarManager(), pDpNester_Id, Traduction.TradWord("Dp_Nester.Titre"));
            pDpNester.Initialize(-1, eOrientation.Horizontal);
            pDpNester.CanDockFullScreen = false;

            // A panel restored from a saved layout only gets its saved size back. A new panel is
            // allowed to dock on all four sides but not as a document, is docked on the right and
            // made visible.
            if (pDpNester.HasBeenReloaded)
            {
                pDpNester.SetDockPanelSize(GetPanelSize(pDpNester_Title));
            }
            else
            {
                pDpNester.CanDockLeft = true;
                pDpNester.CanDockRight = true;
                pDpNester.CanDockTop = true;
                pDpNester.CanDockBottom = true;
                pDpNester.CanDockDocument = false;
                pDpNester.DockRight(null);
                pDpNester.SetVisibility(true);
            }
        }
        #endregion Method
    }
}
