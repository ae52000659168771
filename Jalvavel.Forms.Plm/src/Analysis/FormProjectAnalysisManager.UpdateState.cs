/*
 * Builds the status-bar text for the project analysis manager form, supplies the progress monitor
 * with data loaders for project, bar and assembly tables, and handles several toolbar actions.
 * UpdateState combines the current analysis level, the row count of bsFilter, any contract filter
 * and a figure for the selected Info sub-tab into a single string. OnProgressMonitorDataRequired
 * fills the event's dictionaries with a loader, a progress type and display settings, all keyed by
 * table name. OnProjectFilterItemClick switches the level on _analysisFilterObj, which the
 * assembly loaders read later. Other handlers reload grids when they are idle or open modal
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Tools;
using ElnoRa.Data.Alridex;
using ValvoNia.Cad;
using NormeLin.Base.Enums;
using ValvoNia.UI.Cad;
using Jalvavel.Edition;
using NormeLin;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Traductions;
using ValvoNia.Services;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using Jalvavel.Processes.Plm.ProgressMonitor;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {



        #region Method
        private void UpdateState()
        {
            // str stays empty when the Info tab is not shown or none of its listed sub-tabs is
            // selected, and the whitespace check below then leaves the state text unchanged.
            String str = "";
            // This default label is kept when SelectedProjectAnalysisFilter matches none of the
            // cases below.
            String filter = ValvoNia.Base.Traduction.TradWord("Article(s)");

            switch (SelectedProjectAnalysisFilter)
            {
                case ProjectAnalysisFilter.Project: filter = ValvoNia.Base.Traduction.TradWord("projet"); break;
                case ProjectAnalysisFilter.Contract: filter = ValvoNia.Base.Traduction.TradWord("Dossier"); break;
                case ProjectAnalysisFilter.Drawing: filter = ValvoNia.Base.Traduction.TradWord("Affaire"); break;
                case ProjectAnalysisFilter.Assembly: filter = ValvoNia.Base.Traduction.TradWord("Ouvrage(s)"); break;
                case ProjectAnalysisFilter.Part: filter = ValvoNia.Base.Traduction.TradWord("pièce(s)"); break;
                case ProjectAnalysisFilter.Fabjob: filter = ValvoNia.Base.Traduction.TradWord("fabjob"); break;
                case ProjectAnalysisFilter.Phase: filter = ValvoNia.Base.Traduction.TradWord("Collation"); break;
                case ProjectAnalysisFilter.Job: filter = ValvoNia.Base.Traduction.TradWord("Job"); break;
            }

            // For example, 12 rows at the Contract level give "12 Dossier", after translation.
            String state = $"{Form.bsFilter.Count} {filter}";

            // A null or empty contract filter adds nothing. With contracts A and B, this appends "
            // | " plus the translated format filled with 2, then " : A,B".
            if (_FiltersContract != null && _FiltersContract.Count > 0)
            {
                state = String.Concat(state, " | ",
                    String.Format(ValvoNia.Base.Traduction.TradWord("pour le(s) {0} dossier(s) suivant(s)"), _FiltersContract.Count),
                    " : ", String.Join(",", _FiltersContract));
            }

            // A second segment is appended only while the level-info tab is active, and its
            // content depends on which Info sub-tab is selected.
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelInfo)
            {
                if (Form.stcInfos.SelectedTab == Form.stiBars)
                {
                    str = $"{Form.projectBarAnalysisControl1.BsBars.Count} {ValvoNia.Base.Traduction.TradWord("barre(s) de FFC")}";
                    str += $" {Form.projectBarAnalysisControl1.BsManBars.Count} {ValvoNia.Base.Traduction.TradWord("barre(s) de Main d'oeuvre")}";

                    // The tonnage is shown only when a value exists and is positive, so a zero
                    // tonnage is left out.
                    if (_BarSteelTonnage != null && _BarSteelTonnage.Value > 0)
                    {
                        str += $" pour une tonnage d'acier de {ValvoNia.Base.Traduction.TradWord("Acier")} {_BarSteelTonnage.Value}T";
                    }
                }
                else if (Form.stcInfos.SelectedTab == Form.stiParts)
                {
                    str = $"{Form.bsParts.Count} {ValvoNia.Base.Traduction.TradWord("pièce(s)")}";
                }
                else if (Form.stcInfos.SelectedTab == Form.stiAssemblies)
                {
                    str = $"{Form.bsAssemblies.Count} {ValvoNia.Base.Traduction.TradWord("Ouvrage(s)")}";
                }
                else if (Form.stcInfos.SelectedTab == Form.stiStockTracking)
                {
                    str = $"{Form.projectStockTrackingControl1.BsCasting.Count} {ValvoNia.Base.Traduction.TradWord("Lingotière(s) ")}";
                    str += $" {Form.projectStockTrackingControl1.BsCastingItems.Count} {ValvoNia.Base.Traduction.TradWord("Article(s)")}";
                }
                else if (Form.stcInfos.SelectedTab == Form.stiGantt)
                {
                    // Item1 is the start and Item2 is added to it as a duration. For example, a
                    // start of 08:00 with a duration of 2:30 gives an end of 10:30, and both are
                    // formatted with the culture's short date and short time patterns.
                    if (dateTimeLast != null)
                    {
                        DateTime end = dateTimeLast.Item1 + dateTimeLast.Item2;

                        str = string.Format("Début: {0}, Fin {1}",
                            dateTimeLast.Item1.ToString($"{ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern} {ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern}"),
                            end.ToString($"{ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern} {ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern}"));
                    }
                    else
                    {
                        // A null value makes the check below skip the segment when no Gantt dates
                        // are available.
                        str = null;
                    }
                }

                if (!String.IsNullOrWhiteSpace(str))
                {
                    state = $"{state} | {str}";
                }
            }

            // The composed text is handed to SetStateString in one call, after all segments are
            // added.
            SetStateString(state);
        }

        /// <summary>
        /// Picks a loader from the concrete type of e.Table. Project and bar tables both register
        /// under the "Project" key, and assembly tables register under "Assembly" and
        /// "NonCompound". Any other table type leaves the event arguments untouched.
        /// </summary>
        private void OnProgressMonitorDataRequired(object sender, DataReqiredEventArgs e)
        {
            String tableName = SourceType.Project.ToString();

            if (e.Table is NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table)
            {
                // The loader runs when the monitor loads rows. It collects the COM_ID of every
                // loaded project row and separately records those whose COM_CALC_PROD is 0.
                var view = new ElnoRa.Data.Alridex.LoadView(
                    (sourceList, rowList, partialLoad) =>
                    {
                        List<Int32> comIds = new List<Int32>();
                        List<Int32> projectCalcProds = new List<Int32>();

                        foreach (var item in rowList)
                        {
                            Int32 comId = ((NormeLin.Base.Project.Project_Row)item).COM_ID.ToInt32();

                            comIds.Add(comId);

                            if (((NormeLin.Base.Project.Project_Row)item).COM_CALC_PROD.ToInt32() == 0)
                            {
                                projectCalcProds.Add(comId);
                            }
                        }

                        // If even one project has COM_CALC_PROD equal to 0, Run is called once on
                        // a project-level CalcProdProgress before the monitor is built. For
                        // example, flags of 1, 0 and 0 record two ids and still trigger a single
                        // Run.
                        if (projectCalcProds.Count > 0)
                        {
                            new Jalvavel.Processes.Plm.ProgressMonitor.CalcProdProgress(ProgressBarLevel.Project).Run();
                        }

                        // The monitor is requested for every collected id, not only those that
                        // needed calculation.
                        return NormeLin.Plm.Production.Prod_Progress_Factory.GetProductionMonitorForAnalysis(ProgressBarLevel.Project, "", -1, comIds);
                    });

                e.ProgressType.Add(tableName, ProgressType.PercentWithBar);
                e.Index.Add(tableName, "Production");
                e.Data.Add(tableName, view);
            }
            else if (e.Table is NormeLin.Plm.Analysis.ProjectBarAnalysis.ProjectBarAnalysis_Table)
            {
                // The bar table is wrapped in a ProjectProdView whose FetchData becomes the
                // loader, with real-time progress.
                var view = new ProjectProdView((NormeLin.Plm.Analysis.ProjectBarAnalysis.ProjectBarAnalysis_Table)e.Table);

                e.Data.Add(tableName, new ElnoRa.Data.Alridex.LoadView(view.FetchData));
                e.ProgressType.Add(tableName, ProgressType.RealTime);
                // The maximum is taken from PB_POST_REQUIRE and PB_POST_DONE, and the value from
                // PB_POST_REQUIRE, drawn in the project level's colour.
                e.DisplayInfos.Add(tableName, new ProgressMonitorDisplayInfo()
                {
                    Color = ProdLevels.Project.GetColor(),
                    Name = ValvoNia.Base.Traduction.TradWord(tableName),
                    MaxColumnNames = new List<String>() { "PB_POST_REQUIRE", "PB_POST_DONE" },
                    ValueColumnNames = new List<String>() { "PB_POST_REQUIRE" },
                });
            }
            else if (e.Table is NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Table)
            {
                // Assembly entries use their own key, so they do not collide with the "Project"
                // key used by the other branches.
                String assemblyTableName = SourceType.Assembly.ToString();

                // This view is built eagerly from the current _analysisFilterObj and feeds the NonCompound
                // series. The assembly series below is instead fetched lazily from the loaded OAC
                // ids.
                var assProdView = NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Factory.GetAssemblyProductionMonitor(_analysisFilterObj);

                // Unlike assProdView, this loader calls the factory again on each load and reads
                // _analysisFilterObj as it stands at that moment.
                var view = new ElnoRa.Data.Alridex.LoadView(
                    (sourceList, rowList, partialLoad) =>
                    {
                        List<Int32> oacIds = new List<Int32>();

                        foreach (var item in rowList)
                        {
                            Int32 oacId = ((NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Row)item).OAC_ID.ToInt32();

                            oacIds.Add(oacId);

                        }

                        return NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Factory.GetAssemblyProductionMonitor(_analysisFilterObj);
                    });

                String nonCompoundName = "NonCompound";

                e.Data.Add(assemblyTableName, view);
                e.ProgressType.Add(assemblyTableName, ProgressType.PercentWithBar);
                // Sub-row checking is enabled only for the assembly entry, not for the NonCompound
                // series.
                e.CheckSubRow.Add(assemblyTableName, true);
                // This loader ignores its arguments and returns the same assProdView instance on
                // every load.
                e.Data.Add(nonCompoundName, new ElnoRa.Data.Alridex.LoadView((sourceList, rowList, partialLoad) => assProdView));
                // NonCompound progress uses ASSEMBLYPOSTREQUIRED as the maximum and
                // ASSEMBLYPOSTTOBECOMPLETE as the value, in the colour for completely produced
                // items.
                e.DisplayInfos.Add(nonCompoundName, new ProgressMonitorDisplayInfo()
                {
                    Color = ValvoNia.UI.Constants.CompletelyProducedColor,
                    Name = ValvoNia.Base.Traduction.TradWord(nonCompoundName),
                    MaxColumnNames = new List<String>() { "ASSEMBLYPOSTREQUIRED" },
                    ValueColumnNames = new List<String>() { "ASSEMBLYPOSTTOBECOMPLETE" },
                });
                e.ProgressType.Add(nonCompoundName, ProgressType.RealTime);
            }
        }

        private void RefreshBarGrid()
        {
            // While the grid is busy the request is dropped, not queued, so a later call is needed
            // to pick up newer data.
            if (!Form.projectBarAnalysisControl1.DgvFfcBars.IsBusy)
            {
                Form.projectBarAnalysisControl1.DgvFfcBars.LoadDataAuto();
            }
        }

        private void RefreshCastingGrid()
        {
            // Same rule as the bar grid: a refresh requested during a load is ignored.
            if (!Form.projectStockTrackingControl1.DgvItems.IsBusy)
            {
                Form.projectStockTrackingControl1.DgvItems.LoadDataAuto();
            }
        }

        private void OnFfcPointagesClick(object sender, EventArgs e)
        {
            // Shows the feedback details for the FFC bar binding source as a read-only modal
            // dialog. The using block disposes the manager once the dialog closes.
            using (var mgr = new FormWorkstationFbkDetailsManager(Form.projectBarAnalysisControl1.BsFfcBars))
            {
                mgr.Load();
                mgr.SetReadOnly(true);
                mgr.ShowDialog();
            }
        }

        private void OnManPointagesClick(object sender, EventArgs e)
        {
            // Same read-only dialog as the FFC handler, fed from the labour bar binding source.
            using (var mgr = new FormWorkstationFbkDetailsManager(Form.projectBarAnalysisControl1.BsManBars))
            {
                mgr.Load();
                mgr.SetReadOnly(true);
                mgr.ShowDialog();
            }
        }

        /// <summary>
        /// Switches the analysis level. The level is set on _analysisFilterObj first, then the columns are
        /// rebuilt, then the data source type is rebound, so later steps see the new level.
        /// </summary>
        private void OnProjectFilterItemClick(ProjectAnalysisFilter filter)
        {
            _analysisFilterObj.Level = filter;

            // The form title comes from the enum's description of the chosen level.
            Form.Titre = filter.GetDescription();

            // Only the Part level hides the Assemblies tab, so it is shown again here before the
            // switch, and leaving Part restores it.
            if (Form.stiAssemblies.Visible != true)
            {
                Form.stiAssemblies.Visible = true;
            }

            // Columns are rebuilt for the new level, using drawingStatusCollection, before
            // bsFilter is rebound.
            BuildProjectAnalysisColumns.Filter(Form.dgvFilter, filter, drawingStatusCollection);

            // Each level resets _analysisFilterObj for that level and binds bsFilter to the
            // matching table type. The Operations tab is visible only at the Contract and Project
            // levels.
            switch (filter)
            {
                case ProjectAnalysisFilter.Contract:
                    {
                        _analysisFilterObj.ResetForContract();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Table);
                        Form.stiOperations.Visible = true;
                        break;
                    }
                case ProjectAnalysisFilter.Drawing:
                    {
                        _analysisFilterObj.ResetForDrawing();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.DrawingFilter.DrawingFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Assembly:
                    {
                        _analysisFilterObj.ResetForAssembly();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.AssemblyFilter.AssemblyFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Part:
                    {
                        _analysisFilterObj.ResetForPart();
                        Form.stiAssemblies.Visible = false;
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.PartFilter.PartFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Fabjob:
                    {
                        _analysisFilterObj.ResetForFabjob();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.FabjobFilter.FabjobFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Phase:
                    {
                        _analysisFilterObj.ResetForPhase();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.PhaseFilter.PhaseFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Job:
                    {
                        _analysisFilterObj.ResetForJob();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.JobFilter.JobFilter_Table);
                        Form.stiOperations.Visible = false;
                        break;
                    }
                case ProjectAnalysisFilter.Project:
                // Project and any value not listed above both fall back to the project reset and
                // table.
                default:
                    {
                        _analysisFilterObj.ResetForProject();
                        Form.bsFilter.DataSource = typeof(NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table);
                        Form.stiOperations.Visible = true;
                        break;
                    }
            }

            // The icon and label are read from the selector's current value, not from the filter
            // argument.
            Form.btnLevelFilter.Icon = Form.projectAnalysisFilterSelector.GetCurrentIcon();
            Form.btnLevelFilter.LevelText = Form.projectAnalysisFilterSelector.Value.GetDescription();
        }

        private void OnShowTrackingIdDocs()
        {
            // Nothing happens when no casting row is selected.
            if (_castingRow != null)
            {
                using (FormTrackingIdManager frmTrackingIdDocMgr = new FormTrackingIdManager())
                {
                    // With a StockLinkId of 0 or less, the dialog gets create, modify and delete
                    // rights, and its TriDocFlgChanged event is routed to
                    // OnTrackingIdPropertyChanged. Otherwise all three rights are off and no
                    // handler is attached.
                    if (ValvoNia.Base.Param.StockLinkId <= 0)
                    {
                        frmTrackingIdDocMgr.SetDroits(new ValvoNia.Base.Function() { bCreation = true, bModification = true, bDelete = true });

                        frmTrackingIdDocMgr.TriDocFlgChanged += OnTrackingIdPropertyChanged;

                        frmTrackingIdDocMgr.FermetureSurAutreSaisie = true;
                    }
                    else
                    {
                        frmTrackingIdDocMgr.SetDroits(new ValvoNia.Base.Function() { bCreation = false, bModification = false, bDelete = false });

                        frmTrackingIdDocMgr.FermetureSurAutreSaisie = true;
                    }

                    // The casting row is assigned before the dialog opens, so the manager has it
                    // when shown. The using block disposes the manager after OpenModalManagedForm
                    // returns.
                    frmTrackingIdDocMgr.CastingRow = _castingRow;

                    OpenModalManagedForm(frmTrackingIdDocMgr);
                }
            }
        }
        #endregion Method
    }
}
