/*
 * Event handlers for the nesting manager form. They tie the job grid, the nesting-detail grid, the
 * job explorer tree and the tab strip together. Selection changes on the customer, status, project
 * and profile binding sources rewrite the shared filterElement. The filter button's SQL feeds the
 * explorer filter, and late-loading events fetch extra columns for whichever table is loading.
 * Clicks in the explorer tree reposition the current job and move between the composition and
 * nesting tabs through SelectLevelNav. The report button turns the selected job ids into a report
 * context and sends it to the report manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting {
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication> {

        /// <summary>
        /// Acts only when ForceUserToSave returns false. Any exception raised while building or
        /// sending the request is shown in a message box instead of propagating.
        /// </summary>
        private void btnEdition_Click(object sender, EventArgs e) {
            Log.WriteLogClickButton(form.btnEdition);
            try {
                if (!ForceUserToSave()) {
                    Function function = new Function();
                    // Each selected row's MEF_ID becomes an int, with null or non-numeric values
                    // turned into 0. A row bound to something other than a Fabjob_Row makes the
                    // cast throw, which the catch below reports.
                    int[] ids = form.dgvMef.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((Fabjob_Row)dgvr.DataBoundItem).MEF_ID.ToInt32(0)).ToArray();

                    ReportContext reportContext = new ReportContext();
                    reportContext.ReportModule = ReportModule.NestingBar;
                    reportContext.UserId = CurrentUser.ID;

                    function.TypeFunction = typeof(FormReportManager);
                    // Ids {12, 15} add an id-list criterion on Mef, and ids {12} add a single
                    // integer MEF_ID parameter set to 12. With no selection the context reaches
                    // the report manager with no id criteria.
                    if (ids.Length > 0) {
                        if (ids.Length > 1)
                            reportContext.AddIdListCriteria(NormeLin.Base.Filter.FilterDataType.Mef, true, ids);
                        else
                            reportContext.AddParam("MEF_ID", "MEF ID", ReportParamType.Integer).Value = ids[0];
                    }
                    // The whole report context is the only parameter of the function.
                    // PrepareEdition runs after the function is configured and before it is sent.
                    function.Parameter = new object[] { reportContext };
                    function.bModification = true;
                    PrepareEdition();
                    this.SendRibbonDroitManager(function);
                }
            } catch (Exception ex) {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Only acts when autoLoading is set. Among the selected rows it keeps those with MEF_DORREVIK
        /// equal to 1, where a null or non-numeric value counts as 0 and is skipped.
        /// </summary>
        private void btnFusibleDorrevik_Click(object sender, EventArgs e) {
            if (autoLoading) {
                List<Fabjob_Row> fabJobRows = new List<Fabjob_Row>();
                // A HashSet is used so that an id appearing twice reaches MarkFusibleAsDorrevik only
                // once, while the row list keeps every matching row.
                HashSet<int> fabJobIds = new HashSet<int>();
                foreach (DataGridViewRow dgvr in form.dgvMef.SelectedRow) {
                    Fabjob_Row fabJobRow = dgvr.DataBoundItem as Fabjob_Row;
                    if (fabJobRow != null && fabJobRow.MEF_DORREVIK.ToInt32(0) == 1) {
                        fabJobRows.Add(fabJobRow);
                        fabJobIds.Add(fabJobRow.MEF_ID.ToInt32(0));
                    }
                }
                // Marking by id runs before FusibleDorrevik works on the row objects.
                MarkFusibleAsDorrevik(fabJobIds);
                FusibleDorrevik(fabJobRows, true);
            }
        }

        /// <summary>
        /// The same additional-information view is registered under every key. "MachineName" is
        /// always added, "Montant" only when Param.Contract is set, and both LePro keys only when
        /// Param.bPhase is set.
        /// </summary>
        private void Dgvip_LateLoadingDataRequired(LateLoadingDataRequiredEventArgs lateLoadingProviderArgs, DataView dataView) {
            if (Param.Contract)
                lateLoadingProviderArgs.Data.Add("Montant", dataView);
            if (Param.bPhase) {
                lateLoadingProviderArgs.Data.Add("LePro_OFN", dataView);
                lateLoadingProviderArgs.Data.Add("LePro_ORD", dataView);
            }
            lateLoadingProviderArgs.Data.Add("MachineName", dataView);
        }

        /// <summary>
        /// Nesting-detail rows get a single late-loaded column fed from the nesting-detail view.
        /// </summary>
        private void Dgvin_LateLoadingDataRequired(LateLoadingDataRequiredEventArgs lateLoadingProviderArgs, DataView dataView) {
            lateLoadingProviderArgs.Data.Add("MachineNameStart", dataView);
        }

        /// <summary>
        /// Dispatches on the loading table's type and ignores any other table. Every row's id is
        /// sent, with a null or non-numeric id sent as 0. The connection is cast to
        /// ConnectionMsSql, so a connection of another type throws InvalidCastException.
        /// </summary>
        private void FormFabJob_ShowAdditionalsInformations(object sender, LateLoadingDataRequiredEventArgs e) {
            if (e.Table is Fabjob_Table) {
                List<int> fabJobIds = new List<int>();
                var fabJobRows = ((Fabjob_Table)e.Table).GetAllRows();
                for (int i = 0; i < fabJobRows.Length; i++) {
                    var fabJobRow = fabJobRows[i];
                    fabJobIds.Add(fabJobRow.MEF_ID.ToInt32(0));
                }

                DataView additionalInfosDataView = Fabjob_Factory.GetAdditionalsInformationsForMefs(fabJobIds, (ConnectionMsSql)e.Connection);
                Dgvip_LateLoadingDataRequired(e, additionalInfosDataView);
            } else if (e.Table is Nestdet_Table) {
                List<int> nestDetIds = new List<int>();
                var nestdetRows = ((Nestdet_Table)e.Table).GetAllRows();
                for (int i = 0; i < nestdetRows.Length; i++) {
                    var nestdetRow = nestdetRows[i];
                    nestDetIds.Add(nestdetRow.NED_ID.ToInt32(0));
                }
                DataView additionalInfosDataView = Nestdet_Factory.GetAdditionalsInformationsForNestdet(nestDetIds, (ConnectionMsSql)e.Connection);
                Dgvin_LateLoadingDataRequired(e, additionalInfosDataView);
            }
        }

        private void FormFabJob_ReCreateCAD(object sender, LateLoadingDataRequiredEventArgs e) {
        }

        /// <summary>
        /// Does nothing when mefExplorer is null. An unchecked filter button, or both SQL values
        /// empty, sets the explorer filter to the empty string. With Filter "A=1" and VirtualFilter
        /// "B=2" the result is "(A=1 or B=2)". With only one of them non-empty, that one is used
        /// unchanged.
        /// </summary>
        private void DisplayFilter(bool lockTimerRefresh = false) {
            var filterButton = form.dgvMef.btnApplyFilter;
            if (mefExplorer != null) {
                string sqlFilter = string.Empty;

                if (filterButton.Checked) {
                    if (!string.IsNullOrEmpty(filterButton.Filter.SqlValue) && !string.IsNullOrEmpty(filterButton.VirtualFilter.SqlValue)) {
                        sqlFilter = string.Format("({0} or {1})", filterButton.Filter.SqlValue, filterButton.VirtualFilter.SqlValue);
                    } else if (string.IsNullOrEmpty(filterButton.Filter.SqlValue) && !string.IsNullOrEmpty(filterButton.VirtualFilter.SqlValue)) {
                        sqlFilter = filterButton.VirtualFilter.SqlValue;
                    } else if (!string.IsNullOrEmpty(filterButton.Filter.SqlValue) && string.IsNullOrEmpty(filterButton.VirtualFilter.SqlValue)) {
                        sqlFilter = filterButton.Filter.SqlValue;
                    }
                }
                // With lockTimerRefresh, SuspendFilterRefresh is raised only around the assignment
                // and lowered right after it.
                if (lockTimerRefresh) {
                    this.mefExplorer.SuspendFilterRefresh = true;
                }
                this.mefExplorer.Filter = sqlFilter;
                if (lockTimerRefresh) {
                    this.mefExplorer.SuspendFilterRefresh = false;
                }
            }
        }

        /// <summary>
        /// SelectLevelNav(false, null) runs unless the job tab is entered from the composition or
        /// nesting tab while fabjobTable is non-null. Only that case takes the full reload path below.
        /// </summary>
        private void Tc_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) {
            bool lockTimerMefExplorer = false;

            if (e.NewTab == form.btnLevelMef) {
                if (e.OldTab == form.btnLevelComposition || e.OldTab == form.btnLevelImbrication) {
                    if (fabjobTable == null) {
                        lockTimerMefExplorer = true;
                    }
                } else {
                    lockTimerMefExplorer = true;
                }
            } else {
                lockTimerMefExplorer = true;
            }
            if (lockTimerMefExplorer) {
                SelectLevelNav(false, null);
            } else {
                // Reload path: refresh the nesting-detail data, then reset Loaded to null on the
                // current job row before late loading is finished. After that the explorer, the
                // additional-information columns and the job view are redisplayed.
                SuspendUi(true);
                UpdateNestdetData();
                if (form.dgvMef.CurrentRow != null) {
                    if (form.dgvMef.CurrentRow.DataBoundItem is Fabjob_Row) {
                        ((Fabjob_Row)form.dgvMef.CurrentRow.DataBoundItem).Loaded = null;
                    }
                }
                Dgvcu_LateLoadingFinished();
                DisplayMefExplorer(false);
                DisplayAdditionnalsInformations(form.dgvMef, this.form.btnAdditionalsInformations.Checked);
                DisplayMef();
            }
        }

        private void Frm_TabsStrip1_BeforeTabSelect(object sender, SelectedTabChangingEventArgs a) {
            // Any tab change is cancelled for as long as the save button is enabled.
            a.Cancel = form.tsBtnSave.Enabled;
        }

        private void Dgvin_CurrentRowChanged(object sender, EventArgs e) {
            // Ignored while the composition grid is processing or isUpdating is set, so rebinding does
            // not fire position handling.
            if (!form.dgvComposition.IsProcessing && !isUpdating) {
                SetCurrentComposition(form.bsFabDetTable.Current as Nestdet_Row);
            }
        }

        /// <summary>
        /// Skipped while the job grid is processing. RowPositionFab gets null when the current item
        /// is not a Fabjob_Row, and it runs before the nesting-detail data is updated.
        /// </summary>
        private void Dg_RowPositionChanged(object sender, EventArgs e) {
            if (!form.dgvMef.IsProcessing) {
                RowPositionFab(form.bsFabJobTable.Current as Fabjob_Row);
                UpdateNestdetData();
            }
        }

        /// <summary>
        /// The next four handlers share one pattern. They snapshot filterElement, point it at the current
        /// customer, status, project or profile, and clear it to ("", -1) when there is no row or
        /// the id is -1. The job binding source is reset only when the filter changed.
        /// </summary>
        private void Bscu_CurrentItemChanged(object sender, EventArgs e) {
            // The clone is taken before filterElement is changed, so the comparison below tells
            // whether this selection altered the filter.
            Element newFilter = filterElement.Clone();

            int? customerId = -1;
            var row = form.bsCustomer.Current as NormeLin.Base.Customer.Customer_Row;
            // The assignment inside the condition makes a null or non-numeric CLI_ID yield -1,
            // which takes the clearing branch. For example, CLI_ID 42 with name "X" sets the
            // filter to ("X", 42).
            if (row != null && (customerId = row.CLI_ID.ToInt32(-1)) != -1) {
                string customer = row.CLI_NAM.ToString();
                filterElement.Set(customer, (int)customerId);
                form.btnLevelFilter.SelectedElement = customer;
            } else {
                filterElement.Set("", -1);
                form.btnLevelFilter.SelectedElement = "";
            }
            // Replacing the data source with the table type detaches the job binding source from
            // the table instance it held. This happens only when the filter changed.
            if (newFilter != filterElement)
                form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
        }

        private void Statut_CurrentItemChanged(object sender, EventArgs e) {
            Element newFilter = filterElement.Clone();

            int? statutId = -1;
            var row = form.bsStatut.Current as System.Data.DataRowView;
            // Status rows are plain DataRowViews, so the id and label come from the STS_ID and
            // STS_ALL columns of the underlying row.
            if (row != null && (statutId = row.Row["STS_ID"].ToInt32(-1)) != -1) {
                string statut = row.Row["STS_ALL"].ToString();
                filterElement.Set(statut, (int)statutId);
                form.btnLevelFilter.SelectedElement = statut;
            } else {
                filterElement.Set("", -1);
                form.btnLevelFilter.SelectedElement = "";
            }
            if (newFilter != filterElement)
                form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
        }

        private void Bsp_CurrentItemChanged(object sender, EventArgs e) {
            Element newFilter = filterElement.Clone();

            int? companyId = -1;
            var row = form.bsProjects.Current as NormeLin.Base.Project.Project_Row;
            // Project rows supply COM_ID and COM_NAM as the filter's id and label.
            if (row != null && (companyId = row.COM_ID.ToInt32(-1)) != -1) {
                string company = row.COM_NAM.ToString();
                filterElement.Set(company, (int)companyId);
                form.btnLevelFilter.SelectedElement = company;
            } else {
                filterElement.Set("", -1);
                form.btnLevelFilter.SelectedElement = "";
            }

            if (newFilter != filterElement)
                form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
        }

        private void Bsp_CurrentItemChanged1(object sender, EventArgs e) {
            Element newFilter = filterElement.Clone();

            int? profilId = -1;
            var row = form.bsProfile.Current as Profile_Row;
            // Profile rows supply PRF_ID and PRF_NAM as the filter's id and label.
            if (row != null && (profilId = row.PRF_ID.ToInt32(-1)) != -1) {
                string profil = row.PRF_NAM.ToString();
                filterElement.Set(profil, (int)profilId);
                form.btnLevelFilter.SelectedElement = profil;
            } else {
                filterElement.Set("", -1);
                form.btnLevelFilter.SelectedElement = "";
            }
            if (newFilter != filterElement)
                form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
        }

        private void Frm_BeforeSaved(object sender, EventArgs e) {
            SaveSizeRegulationw();
        }

        private void BtnReloadNestingVentilation_Click(object sender, EventArgs e) {
            // Works only when exactly one composition row is selected. The job id falls back to -1
            // when currentFabjob is null.
            if (form.dgvComposition.SelectedRow.Count == 1) {
                int iFabId = -1;
                if (currentFabjob != null) {
                    iFabId = currentFabjob.MEF_ID.ToInt32(-1);
                }

                // If the selected item is not a Nestdet_Row, nothing is loaded. Otherwise the
                // ventilation is fetched for iFabId and that row, with -1 passed when there is no
                // current job.
                var row = form.dgvComposition.SelectedRow[0].DataBoundItem as Nestdet_Row;

                if (row != null)
                    form.btnNesting.LoadDataTable(Nestdet_Factory.GetVentilationNestdet(iFabId, row));
            }
        }

        private void MefExplorer_Click_TreeMef(object sender, NodeMefExplorerEventArgs e) {
            // When mefFilter is not -1 and the clicked node carries a different filter id, the filter is
            // reapplied, and the composition is reloaded unless the filter tab is showing.
            if ((int)mefFilter != -1) {
                if (filterElement.ID != e.FilterId) {
                    RefreshTvImbrication(e.FilterId);
                    if (form.spTabStrip1.SelectedTab != form.btnLevelFilter)
                        SelectLevelNav(false, mefExplorer);
                }
            }
            if (e.TypeData == MefTypeData.Fabjob) {
                // A null or non-numeric MEF_ID on currentFabjob counts as 0 in this branch and as -1 in the
                // nesting-detail branch below.
                if (currentFabjob == null || currentFabjob.MEF_ID.ToInt32(0) != e.MefID) {
                    // When AutoSelectCurrentEntity returns false and the job tab is not showing,
                    // the job is fetched by id and the first result becomes current. For example,
                    // clicking job 7 on the composition tab positions job 7 and then reloads
                    // through SelectLevelNav.
                    if (!AutoSelectCurrentEntity(e.MefID) && form.spTabStrip1.SelectedTab != form.btnLevelMef) {
                        RowPositionFab(Fabjob_Factory.GetByMefId(e.MefID, false).GetFirst());
                    }
                    // Only the composition and nesting tabs reload navigation here. The job and
                    // filter tabs keep their content.
                    if (form.spTabStrip1.SelectedTab == form.btnLevelComposition) {
                        SelectLevelNav(false, mefExplorer);
                    } else {
                        if (form.spTabStrip1.SelectedTab == form.btnLevelImbrication) {
                            SelectLevelNav(false, mefExplorer);
                        }
                    }
                }
            } else if (e.TypeData == MefTypeData.Nesting) {
                if (currentFabjob == null || currentFabjob.MEF_ID.ToInt32(-1) != e.MefID) {
                    if (!AutoSelectCurrentEntity(e.MefID) && form.spTabStrip1.SelectedTab != form.btnLevelMef) {
                        RowPositionFab(Fabjob_Factory.GetByMefId(e.MefID, false).GetFirst());
                    }
                    // Off the nesting tab, the handler only switches to it and returns without
                    // calling SelectLevelNav. SelectLevelNav is called directly only when the
                    // nesting tab is already showing.
                    if (form.spTabStrip1.SelectedTab != form.btnLevelImbrication) {
                        form.spTabStrip1.SelectedTab = form.btnLevelImbrication;
                        return;
                    }
                    SelectLevelNav(false, mefExplorer);
                    return;
                } else if (form.spTabStrip1.SelectedTab != form.btnLevelImbrication) {
                    form.spTabStrip1.SelectedTab = form.btnLevelImbrication;
                    return;
                }
            }
        }
    }
}
