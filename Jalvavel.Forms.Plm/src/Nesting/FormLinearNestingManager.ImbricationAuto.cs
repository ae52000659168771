/*
 * Runs the automatic linear nesting and keeps the views in step with it. ImbricationAuto gathers
 * the manager's tables, gets cutting parameters from a dialog or from defaults when the
 * SectionNestingLight module is present, and hands everything to a LinearAutoContainer before
 * starting it. Each CutPart event from that container goes to autoContainer_CutPart, which splits
 * nestdet rows into sub-parts, saves them and rebuilds the 3D nestdet manager on the UI thread.
 * During a run, _isBundleLoaded is true and Param.Unite is swapped for the stored unit, which is
 * restored in the finally block. The file also persists the btnAllowPart state, adds an
 * imprecision image column and switches preview viewports on a timer.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.LinearAuto;
using ElnoRa.Graphics;
using ValvoNia.Base.Configuration;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Plm.Nesting.LinearAuto;
using ElnoRa;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Plm.Stock;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manager pour les nesting LINEAUX
    /// </summary>
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        #region Event
        // Auto ON
        protected override bool ImbricationAuto()
        {
            // Stays true while the run is in progress; it is set back to false before the early
            // return and again before the normal return.
            _isBundleLoaded = true;

            // On switch en mode Bloqué si besoin 
            // Afin de supprimer ou garder les NESTDET sélectionné dans la grille
            if (this.Form.btnEditCurrentNesting.Checked)
                SwitchEditNestingInFormLinear(this.Form.btnEditCurrentNesting.Checked == false);

            // The base result is ignored; what this method returns depends only on result below.
            base.ImbricationAuto();

            // Only DialogResult.OK makes the method return true; an exception sets Abort, and a
            // dialog that is closed any other way gives false.
            DialogResult result = DialogResult.None;
            // The caller's unit is kept so the finally block can restore it after an exception or
            // an early return, once it has been replaced by GetCurrentStoredUM.
            var oldUm = Param.Unite;
            try
            {
                // Stays null unless the export button is enabled and at least one X3D workstation
                // parameter exists; LinearAuto.NedIdComplexPart then receives null.
                List<int> nedIdComplexPart = null;

                if (ExportSolrozoNestingButtonEnabled())
                {
                    // Cas des debits tube (on ne considere pas encore les debits tole ou hybride)
                    // il faut voir si la cad machine est active sur la ligne en 3D
                    // Si oui, on detecte les debits complexes pour les enlever temporairement
                    // sinon, on les laisse comme des items classique lineaire.

                    var x3D = _wsParamTableCopy.Where(ws => ws.WPM_N.ToString() == "X3D").Select(ws => ws.WS_ID.ToInt32(0)).ToList();
                    // x3D holds the WS_ID of each workstation parameter whose WPM_N is "X3D"; only
                    // its count is used.
                    if (x3D.Count > 0)
                    {
                        nedIdComplexPart = new List<int>();

                        // Complex parts are rows with no material (MAT_ID null or converting to 0)
                        // and a positive quantity; their NED_IDs are collected so LinearAuto can
                        // leave them out.
                        foreach (var nestdet in this.nestdetTable.Where(n => (n.MAT_ID.ToInt32() == 0 || n.MAT_ID == null) && n.NED_QTY.ToDouble() > 0))
                                nedIdComplexPart.Add(nestdet.NED_ID.ToInt32(0));
                    }
                }

                // The stored unit is set before the dialog loads, so the parameters are shown and
                // used in that unit.
                ValvoNia.Base.Param.Unite = GetCurrentStoredUM();

                // The automatic run happens inside this using block, so frm.LinearParameter and
                // frm.DtActiveProfile are still readable when passed to LinearAuto. The dialog is
                // disposed only afterwards.
                using (var frm = new FormLinearParameterManager())
                {
                    frm.LnkIdExport = lnkIdExport;
                    frm.ProfileTable = profileTable;
                    frm.ProfileEqualityTable = profileEqualityTable;
                    frm.ProfileBizLengthTable = GetProfileBizLengthTable();
                    frm.DtWsCutStorageTable = dtStockageWsCut;
                    frm.NestdetTable = nestdetTable;
                    // NestDorrevikTable is handed over only when a workstation cut storage table
                    // exists.
                    if (dtStockageWsCut != null)
                        frm.NestDorrevikTable = nestDorrevikTable;


                    // The dialog gets the T/I correspondence only when bar state management is T.
                    // LinearAuto receives it further down regardless of that state.
                    if (GetGestionT() == NormeLin.Plm.LinearNesting.PartBarState.T)
                    {
                        frm.ProfileT_I = GetCorrespondanceTAndI();
                    }

                    // Load must come after all the table assignments above.
                    frm.Load();

                    // Without the SectionNestingLight module the user edits the parameters in the
                    // dialog. With it, no dialog appears and default parameters are applied.
                    if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SectionNestingLight))
                    {
                        result = frm.ShowDialog();
                        // When cutting parts is requested and the user does not agree to save, the
                        // run is abandoned and false is returned before any nesting starts.
                        if (frm.LinearParameter.CutParts && !ForceUserToSave())
                        {
                            _isBundleLoaded = false;
                            return false; //Condition supp pour les forçage des pertes
                        }
                    }


                    else // On recupère la StockViewPriorityTable via la base données pour le NestingLight
                    {
                        // SetParameter fills LinearParameter without showing the dialog. The stock
                        // priority list is then rebuilt from scratch.
                        frm.SetParameter();

                        frm.LinearParameter.StockPriority.Clear();
                        // Each stock type available for nesting gets priority 1, except index 0,
                        // which gets 2. For example, indices 0, 1 and 2 give {0:2, 1:1, 2:1}.
                        foreach (ValvoNia.Base.TradCombos.StockType a in ValvoNia.Base.TradCombos.StockTypeCollection.GetForImbrication())
                        {
                            if (a.Index != 0)
                                frm.LinearParameter.StockPriority.Add(a.Index, 1);
                            else
                                frm.LinearParameter.StockPriority.Add(0, 2);
                        }
                        // The light path always goes on to the automatic run.
                        result = DialogResult.OK;
                    }

                    if (result == DialogResult.OK)
                    {
                        // Bar count before the run, compared after Start to tell whether new bars
                        // were produced.
                        var nbBar = this.optimizeCuttingViewTable.OptimizeCuttingList.Count;

                        // Clears the bar shown in the current preview before the tables are
                        // changed by the run.
                        this.currentNestingPreviewPanel.NestingBarRow = null;
                        // The finished-parts table for the MEF is loaded only once and cached in
                        // _offcutSourceTable. Later runs reuse it, and it stays null when this
                        // option was never on.
                        if (frm.LinearParameter.PrioNotFinishedPart)
                        {
                            // On charge la table des piéces sortis pour les prioriser en piéces dispo
                            if (_offcutSourceTable == null)
                                _offcutSourceTable = NormeLin.Plm.Fabdet.Fabdet_Factory.GetDataTablePartFinishedForMef(nestingRow.MEF_ID.ToInt32(0));
                        }
                        // The container receives every table and parameter through LinearAuto. All
                        // of them must be set before Start is called.
                        Jalvavel.Forms.Plm.Nesting.LinearAuto.LinearAutoContainer autoContainer = new Jalvavel.Forms.Plm.Nesting.LinearAuto.LinearAutoContainer();

                        autoContainer.LinearAuto.BradavanMaterialEquality = this.bradavanMaterialEquality;

                        autoContainer.LinearAuto.WsparamTable = this.wsParamTable;
                        autoContainer.LinearAuto.PartFinished = _offcutSourceTable;
                        autoContainer.LinearAuto.NestdetTable = this.nestdetTable;
                        autoContainer.LinearAuto.NbRevision = nestingRow.NES_NB_REV.ToInt32(0);
                        autoContainer.LinearAuto.MaterialTable = this.materialTable;
                        autoContainer.LinearAuto.ProfileTable = this.profileTable;
                        autoContainer.LinearAuto.ProfileEqualityTable = this.profileEqualityTable;
                        autoContainer.LinearAuto.DtActiveProfile = frm.DtActiveProfile;
                        autoContainer.LinearAuto.LinearParameter = frm.LinearParameter;
                        autoContainer.LinearAuto.EquivalenceProfilTable = GetProfileEquivTable();
                        autoContainer.LinearAuto.ProfileT_I = GetCorrespondanceTAndI();

                        autoContainer.LinearAuto.WsTable = this.workStationTable;
                        autoContainer.LinearAuto.NedIdComplexPart = nedIdComplexPart;
                        autoContainer.LinearAuto.EquivalenceMaterialTable = GetMaterialEquivTable();
                        autoContainer.LinearAuto.DtPartOKForPacket = _dtPartOKForPacket;
                        autoContainer.LinearAuto.WsCutParamSetTable = wsCutParamsetTable;
                        autoContainer.LinearAuto.StockViewTable = this.stockViewTable; // Pour les équivalences
                        autoContainer.LinearAuto.OptimizecuttingViewTable = this.optimizeCuttingViewTable;
                        autoContainer.LinearAuto.BundleStockTable = GetBundleStock(); 
                        autoContainer.LinearAuto.HasPlmStock = Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasPlmStock();
                        autoContainer.LinearAuto.WsHoleParamSetTable = wsHoleParamsetTable;

                        autoContainer.LinearAuto.BradavanComIdPartial = bradavanComIdEquivPartial; // Filtre avec les commandes partielles


                        // With pre-assembly and part cutting on, gestionTObject is loaded and the
                        // database saved before the run. The split in autoContainer_CutPart reads
                        // gestionTObject.Assembly_Row.
                        if (Param.bPreAssemblage && frm.LinearParameter.CutParts)
                        {
                            gestionTObject.Load();
                            SpDatabase.Save();
                        }

                        // The handler is attached before Start so that cut events raised by the
                        // run reach autoContainer_CutPart.
                        autoContainer.CutPart += autoContainer_CutPart;
                        // The default stock type is passed only for PLM stock; otherwise
                        // LinearAuto keeps its own value.
                        if (isPlmStock)
                        {
                            autoContainer.LinearAuto.DefaultStockType = this.NestingContext.DefaultStockType;
                        }
                        autoContainer.Start();
                        if (Param.BundleStock)
                        {
                            // Equipment is recalculated only when bundle stock is on and the run
                            // added bars. For example, 5 bars before and 7 after triggers it,
                            // while 5 and 5 does not.
                            if (optimizeCuttingViewTable.OptimizeCuttingList.Count > nbBar)
                            {
                                TryCalculateEquipmentOptimizeCutting();
                            }
                        }



                        // The results are saved automatically only when part cutting was
                        // requested.
                        if (frm.LinearParameter.CutParts)
                        {
                            Action_Save();
                        }

                        GC.Collect();
                        GC.Collect();
                    }

                }

            }
            catch (Exception ex)
            {
                // The error is shown to the user and Abort makes the method return false.
                ElnoRa.MessageBox.Show(ex);
                result = DialogResult.Abort;
            }
            finally
            {
                // Runs on every exit from the try block, including the early return false.
                Param.Unite = oldUm;
            }

            _isBundleLoaded = false;
            return result == DialogResult.OK;
        }


        /// <summary>
        /// Fichier de configuration
        /// </summary>
        //Ajout PNI
        protected override void LoadConfigFile()
        {
            // Base settings are loaded first, then the _analyze attribute.
            base.LoadConfigFile();

            string sValue = SpConfiguration.GetAttribute(_analyze, true);
            if (!string.IsNullOrEmpty(sValue))
            {
                // A value of "_modeDev" checks btnAllowPart. Any other non-empty value unchecks
                // it, and an empty or missing value leaves it unchanged.
                Form.btnAllowPart.Checked = sValue == "_modeDev" ? true : false; // Version Bêta PNI 
            }
        }
        
        protected override void SaveConfigFile()
        {
            // Writes the checked state as its Boolean string before the base settings are saved.
            SpConfiguration.SetAttribute(_analyze, Form.btnAllowPart.Checked.ToString(), true);

            base.SaveConfigFile();
        }

        #endregion


        #region Fonction utilitaire

        /// <summary>
        /// Rajouter les colonnes de la optimisation de coupe
        /// </summary>
        protected override void BuildColumndgvOptimizeCutting()
        {
            // The base columns come first, so the insert index 4 counts among them.
            base.BuildColumndgvOptimizeCutting();

            if (ExportSolrozoNestingButtonEnabled())
            {
                this._imageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("ImagePrecisionColumn", SP_ImageColumnType.ClipboardEdit, true, ValvoNia.Base.Traduction.TradWord("Imprecision"));

                // The imprecision image column is added only when the export button is enabled.
                dgvOptimizeCutting.Columns.Insert(4, this._imageColumn);
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// For each cut definition with a positive quantity, splits its nestdet row into sub-parts
        /// using the cut lengths and maps the new NED_IDs onto the cut items in order. It then
        /// reduces the source part and queues it for removal once its quantity reaches zero. Saving
        /// and the 3D manager rebuild run on the UI thread through InvokeMethod.
        /// </summary>
        private void autoContainer_CutPart(object sender, NormeLin.Plm.LinearAuto.CutEventArgs e)
        {
            List<CutLinearNestingItemAuto> itemsAdded = new List<CutLinearNestingItemAuto>();
            Dictionary<Guid, HashSet<int>> simplePartDefinition = new Dictionary<Guid, HashSet<int>>();

            // One context is shared by every split in this event.
            Jalvavel.Processes.Plm.Nesting.SplitNestdetProcessContext ctx = new Jalvavel.Processes.Plm.Nesting.SplitNestdetProcessContext();

            HashSet<int> nedIdList = new HashSet<int>();
            CutPartDef[] cutList = e.GetCutList();

            List<Nestdet_Row> nestdetToRemove = new List<Nestdet_Row>();

            //On sépare les débits complexes de simples ici
            for (int i = 0; i < cutList.Length; i++)
            {
                var def = cutList[i];

                // Definitions whose part has zero or negative quantity are skipped entirely.
                if (def.Part.NED_QTY.ToInt32(0) <= 0)
                    continue;
                // The weld thickness comes from the first cut, while every cut adds its length.
                // PartCuts must not be empty, because weldThickness.Value and PartCuts[0] both
                // need at least one cut.
                double? weldThickness = null;
                List<double> lengths = new List<double>();
                foreach (var cut in def.PartCuts)
                {
                    if (weldThickness == null)
                    {
                        weldThickness = cut.WeldThickness;
                    }
                    lengths.Add(cut.Length);
                }

                Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction.SplitOptions opt = new Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction.SplitOptions(lengths, weldThickness.Value, def.PartCuts[0].FromEnd);

                // Splits one unit of the part under the current assembly's ASS_ID. Only the first
                // result item is used.
                var res = new Jalvavel.Processes.Plm.Nesting.SplitNestdetProcess(def.Part.NED_ID.ToInt32(0), 1, opt, this.gestionTObject.Assembly_Row.ASS_ID.ToInt32(0), true, ctx)
                    .Run().Items.First();

                var arrCurCut = def.Item.TopPart.ListPartCut();
                // Cut items and split components are paired by position, so their counts must
                // match; otherwise the event fails with InvalidOperationException.
                if (arrCurCut.Length != res.SubAssemblyNedIdComponentsOrder.Count)
                    throw new InvalidOperationException();

                itemsAdded.AddRange(arrCurCut);
                int oldCoupeSimpleWay = -1;
                // The index starts at -1 and is incremented first. Components [101, 102] therefore
                // give arrCurCut[0].CutNedId = 101 and arrCurCut[1].CutNedId = 102.
                foreach (var ned in res.SubAssemblyNedIdComponentsOrder)
                {
                    oldCoupeSimpleWay++;
                    arrCurCut[oldCoupeSimpleWay].CutNedId = ned;
                }
                nedIdList.UnionWith(res.SubAssemblyNedIdComponents);
                simplePartDefinition.Add(def.Guid, new HashSet<int>(res.SubAssemblyNedIdComponents));

                // AddLength runs on the UI thread and removes the used part of the piece. A row
                // whose quantity falls to 0 is queued for removal.
                if (def.Part.NED_QTY.ToInt32(0) > 0)
                {
                    // Fonction partagée avec package 
                    // La fonction retire la partie qui à été utilisé de la pièce actuel et eventuellement crée une chute si le reste est ok
                     InvokeMethod((MethodInvoker)def.AddLength);

                    if (def.Part.NED_QTY.ToInt32(0) == 0)
                    {
                        nestdetToRemove.Add(def.Part);
                    }
                }
            }
            // Loads a fresh nestdet table for this MEF and nesting from the database, to be used
            // together with the rows to remove.
            var nestdetTableProvisoire = Nestdet_Factory.GetNestDetTableForNesting(nestingRow.MEF_ID.ToInt32(0),
                ValvoNia.Base.Enums.NestingType.None,
                nestingType, nestingRow.NES_ID.ToInt32(0),
                false, true);

            var nedIdResult = new Dictionary<int, int>();
            // SaveInTread runs on the UI thread, and the database save follows it.
            InvokeMethod(new MethodInvoker(delegate
            {
                this.SaveInTread(nestdetToRemove, nestdetTableProvisoire);
            }));

            SpDatabase.Save();

            // Once the save has run, each added cut item gets its CutNestdet from
            // this.nestdetTable using CutNedId. First throws if no row matches.
            foreach (var item in itemsAdded)
            {
                item.CutNestdet = this.nestdetTable.Select(n => n.NED_ID.ToInt32(0) == item.CutNedId).First();
            }

            // The previous 3D manager is disposed and a new one is built and loaded over the
            // updated nestdet table, all on the UI thread.
            InvokeMethod(new MethodInvoker(delegate
             {
                 if (cam3DNestdetmanager != null)
                     cam3DNestdetmanager.Dispose();
                 cam3DNestdetmanager = new NormeLin.Plm.Cam3D.Cam3DNestdetTableManager(this.nestdetTable);
                 cam3DNestdetmanager.Context.Level = NormeLin.Cam3DUpdateLevel.NodeLocation | NormeLin.Cam3DUpdateLevel.NodeContact | NormeLin.Cam3DUpdateLevel.NodeContact | NormeLin.Cam3DUpdateLevel.NodeState;
                 cam3DNestdetmanager.Load();

             }));
        }

        #endregion

        #region TimerEvent
        /// <summary>
        /// The preview is refreshed only when its dock is visible, a cutting is selected and no
        /// part is being dragged; in every other case it is deactivated. Drawing is done on a new
        /// thread that receives the selected cutting.
        /// </summary>
        protected override void UpdateNestingsPreviewPanel()
        {
            if (this.previewControlDockPanel.DockItem.Visible == true)
            {
                if (this.selectedOptimizeCutting != null)
                {
                    if (this.draggingPart == false)
                    {
                        try
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Trace, "UpdateNestingsPreviewPanel");
                            System.Threading.Thread threadA;
                            // The thread is created here but started only after the viewport
                            // layout below is set.
                            threadA = new System.Threading.Thread(ThreadSetOptimizeCuttingPreviewGraphics);
                            this.preview.Activate(ManagerType.Graphics);

                            // Viewports are switched only when the export button is enabled. A 3D
                            // cutting shows only the cut preview, while any other cutting shows
                            // the label, cut list and part plan views.
                            if (ExportSolrozoNestingButtonEnabled())
                            {
                                // Selecting a viewport and refreshing can move focus, so the
                                // active control is restored afterwards and a grid gets focus
                                // back.
                                var oldControl = this.Form.ActiveControl;
                                if (this.selectedOptimizeCutting.Is3DCutting)
                                {
                                    var vp = this.preview.GetViewport(ViewportType.CutPreview);
                                    if (vp != null)
                                    {
                                        // The cut preview is shown only when the bar has an image,
                                        // that is, when BAR_IMA is not DBNull.
                                        if (this.selectedOptimizeCutting?.NestBarRow.BAR_IMA != DBNull.Value)
                                            vp.ShowViewport();
                                        else
                                            vp.HideViewport();

                                        this.preview.SelectViewport(vp);
                                    }

                                    vp = this.preview.GetViewport(ViewportType.PieceLabelPreview);
                                    if (vp != null)
                                        vp.HideViewport();

                                    vp = this.preview.GetViewport(ViewportType.CutListPreview);
                                    if (vp != null)
                                        vp.HideViewport();

                                    vp = this.preview.GetViewport(ViewportType.PartPlanPreview);
                                    if (vp != null)
                                        vp.HideViewport();
                                }
                                else
                                {
                                    var vp = this.preview.GetViewport(ViewportType.CutPreview);
                                    if (vp != null)
                                        vp.HideViewport();

                                    vp = this.preview.GetViewport(ViewportType.PieceLabelPreview);
                                    if (vp != null)
                                        vp.ShowViewport();

                                    vp = this.preview.GetViewport(ViewportType.CutListPreview);
                                    if (vp != null)
                                        vp.ShowViewport();

                                    // The part plan viewport becomes the selected one for non-3D
                                    // cuttings.
                                    vp = this.preview.GetViewport(ViewportType.PartPlanPreview);
                                    if (vp != null)
                                    {
                                        vp.ShowViewport();
                                        this.preview.SelectViewport(vp);
                                    }
                                }

                                this.preview.Refresh();

                                this.Form.ActiveControl = oldControl;
                                if (oldControl is SP_DataGridView)
                                    oldControl.Focus();
                            }

                            // The selected cutting is the thread's parameter. Any exception while
                            // preparing the preview is swallowed by the empty catch.
                            threadA.Start(this.selectedOptimizeCutting);
                        }
                        catch
                        {
                        }

                    }
                    else
                    {
                        // Dragging a part turns the preview off until the drag ends.
                        this.preview.Deactivate();
                    }
                }
                else
                {
                    this.preview.Deactivate();
                }
            }

            else
            {
                this.preview.Deactivate();
            }
        }
        #endregion
    }
}
