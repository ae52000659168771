/*
 * Loads, filters and syncs the data behind the subcontracting manager's two grids, and sets which
 * of its controls are usable. The subcontracting filter value picks both the filter table behind
 * the filter grid and the factory query that loads the subcontracted parts. LoadJobTables keeps
 * one set of processing tables in SpDatabase for a single MEF id, linked through their MEF_ID
 * columns, and UpdateToolingLinks moves a tooling row inside that set. The remaining methods load
 * the grid of the selected tab and enable the grouping buttons based on that tab, the loaded part
 * rows and the loading and save state.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Analysis.FabjobFilter;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Analysis.SubcontractingFilter;
using NormeLin.Plm.Production;
using NormeLin.Plm.Subcontracting;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager
        : FormStandardManager<FormSubContracting>
    {
        /// <summary>
        /// Synchronisation des tooling en fonction des toolings des fabdet
        /// </summary>
        private void UpdateToolingLinks(int pos, int tolId, Processing_Row fabjobRow)
        {
            // The row is looked up by the composite key (pos, tolId); if nothing matches, the
            // method does nothing.
            Processing_Tooling_Row toolingRow = mProcessingToolingTable.FindPrimaryKey(pos, tolId);

            if (toolingRow != null)
            {
                // Instead of changing the found row, a new row is built on the same underlying
                // table and copies only the action, quantity, time and tooling id; its PCS_ID
                // comes from fabjobRow, and any other column keeps the new row's defaults.
                Processing_Tooling_Row newTollingRow = new Processing_Tooling_Row(mProcessingToolingTable.GetTable());

                newTollingRow.PCT_ACT = toolingRow.PCT_ACT;
                newTollingRow.PCT_QTY = toolingRow.PCT_QTY;
                newTollingRow.PCT_TIM = toolingRow.PCT_TIM;
                newTollingRow.PCS_ID = fabjobRow.PCS_ID;
                newTollingRow.TOL_ID = toolingRow.TOL_ID;

                // The copy is added before the old row is removed, so the pair briefly exists
                // twice in the table.
                mProcessingToolingTable.NewRow(newTollingRow);
                mProcessingToolingTable.Remove(toolingRow);
            }
        }


        /// <summary>
        /// Chargement des tables des gammes de fabrication
        /// </summary>
        /// <param name="mefId"></param>
        private void LoadJobTables(int mefId)
        {
            // -1 stands for "nothing cached"; it stays -1 when the processing table is null or
            // empty.
            int cacheMefId = -1;

            if (mProcessingTable?.Count > 0)
            {
                cacheMefId = mProcessingTable.GetFirst().MEF_ID.ToInt32();
            }


            // The first row's MEF_ID identifies the cached set. If it equals mefId, the tables
            // loaded earlier are kept and nothing is queried; for example, a cached id of 12 and a
            // call with 12 returns at once. Any other value, including an empty cache against a
            // positive id, clears SpDatabase and reloads.
            if (cacheMefId != mefId)
            {
                SpDatabase.Clear();
            }
            else
            {
                return;
            }

            // All five fields are reset together so that every table below is reloaded for the
            // same mefId, matching the SpDatabase that was just cleared.
            mProcessingTable = null;
            mProcessingFabdetTable = null;
            mProcessingToolingTable = null;
            mProcessingSrcTable = null;
            mProcessingProdEntityTable = null;

            if (mProcessingTable == null)
            {
                // DataSetMode is switched on before the first table is added to SpDatabase.
                SpDatabase.DataSetMode = true;
                mProcessingTable = Processing_Factory.GetByMefIdWithQtyPart(mefId);
                SpDatabase.Add(mProcessingTable);
            }

            if (mProcessingProdEntityTable == null)
            {
                mProcessingProdEntityTable = Processing_Prod_Entity_Factory.GetByMefId(mefId);
                SpDatabase.Add(mProcessingProdEntityTable);
                // Each child table is linked to the processing table through MEF_ID, so the
                // processing table must be added before any of these dependencies.
                SpDatabase.AddDependency(mProcessingProdEntityTable, @"MEF_ID", mProcessingTable, @"MEF_ID");
            }

            if (mProcessingFabdetTable == null)
            {
                mProcessingFabdetTable = Processing_Fabdet_Factory.GetByMefId(mefId);
                // The fabdet table gets an index on MEF_ID, MPP_ID and MIC_ID, which is meant for
                // lookups by that column combination.
                mProcessingFabdetTable.AddIndex(@"MEF_ID", @"MPP_ID", @"MIC_ID");
                SpDatabase.Add(mProcessingFabdetTable);
                SpDatabase.AddDependency(mProcessingFabdetTable, @"MEF_ID", mProcessingTable, @"MEF_ID");
            }

            if (mProcessingToolingTable == null)
            {
                mProcessingToolingTable = Processing_Tooling_Factory.GetByMefId(mefId);
                SpDatabase.Add(mProcessingToolingTable);
                SpDatabase.AddDependency(mProcessingToolingTable, @"MEF_ID", mProcessingTable, @"MEF_ID");
            }

            if (mProcessingSrcTable == null)
            {
                mProcessingSrcTable = Processing_Src_Factory.GetByMefId(mefId);
                SpDatabase.Add(mProcessingSrcTable);
                SpDatabase.AddDependency(mProcessingSrcTable, @"MEF_ID", mProcessingTable, @"MEF_ID");
                // The src table has two links to the processing table: its own MEF_ID and its
                // MEF_ID_SRC column both point to the processing MEF_ID.
                SpDatabase.AddDependency(mProcessingSrcTable, @"MEF_ID_SRC", mProcessingTable, @"MEF_ID");
            }
        }

        private SOLVEVAN_Table GetTableByFilter()
        {
            SOLVEVAN_Table ret = null;

            // The Project value builds a ProjectFilter_Table, Fabjob builds a FabjobFilter_Table
            // and Subcontractor builds a SubcontractingFilter_Table. Any other value, None
            // included, returns null.
            switch (SubcontractingFilter)
            {
                case SubcontractingFilter.Project:
                    ret = CreateOrRetrieveSubcontractingFabjobFilter();
                    break;
                case SubcontractingFilter.Fabjob:
                    ret = CreateOrRetrieveSubcontractingProjectFilter();
                    break;
                case SubcontractingFilter.Subcontractor:
                    ret = CreateOrRetrieveSubcontractingCompagnyFilter();
                    break;
            }

            return ret;
        }

        /// <summary>
        ///  Méthode permettant de récupérer ou de charger une table de pièce sous traité filtrer
        /// </summary>
        /// <returns>La table reprennant les pièces sous traités</returns>
        private SubcontractingPart_Table GetSubcontractingPartByFilter()
        {
            SubcontractingPart_Table ret = null;

            switch (SubcontractingFilter)
            {
                case SubcontractingFilter.Project:
                    // The id of the selected filter row is read as a project id, a fabjob id or a
                    // subcontractor id, depending on the active filter. The selected grouping is
                    // passed to every query.
                    ret = SubcontractingPart_Factory.GetByComId(mSelectedElement.ID, SubcontractingGrouping);
                    break;
                case SubcontractingFilter.Fabjob:
                    ret = SubcontractingPart_Factory.GetByMefId(mSelectedElement.ID, mEtaSelectedElement, SubcontractingGrouping);
                    break;
                case SubcontractingFilter.Subcontractor:
                    ret = SubcontractingPart_Factory.GetByCpyIdAndSupId(_cpyId, mSelectedElement.ID, SubcontractingGrouping);
                    break;
                // None and any value not listed fall back to every subcontracted part of the
                // current company.
                case SubcontractingFilter.None:
                default:
                    ret = SubcontractingPart_Factory.GetByCpyId(_cpyId, SubcontractingGrouping);
                    break;
            }

            // Late loading is started on the new table only when a manager exists; the table is
            // returned either way.
            if (mLateLoadingManager != null)
            {
                mLateLoadingManager.StartLoading(ret);
            }

            return ret;
        }

        #region Filter

        /// <summary>
        /// Méthode permettant de récupérer ou de créer une table de filtre pour 
        /// la sélection des projet par pièce
        /// </summary>
        /// <returns></returns>
        private ProjectFilter_Table CreateOrRetrieveSubcontractingFabjobFilter()
        {
            // The selector on the form is checked again here. This method can build a project
            // filter even when that selector is not set to Project.
            if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.Project)
            {
                // A positive mRowFilterId limits the table to that single project.
                if (mRowFilterId > 0)
                {
                    return ProjectFilter_Factory.GetProjectFilterTableByProjectIds(_cpyId, new[] { mRowFilterId });
                }
                else
                {
                    // An empty state selection is replaced by a list holding only
                    // MefStatusFilter.None, so the factory always receives at least one status.
                    var fjobStatusFilter = Form.fabjobStateFilterSelector.GetSelectedValues();

                    var ret = ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(
                        _cpyId,
                        -1,
                        new[] { DrawingStatus.AllStatus },
                        Form.mefStateFilterSelector.Value,
                        fjobStatusFilter.Length > 0 ? fjobStatusFilter.ToList() : new List<MefStatusFilter> { MefStatusFilter.None },
                        true);

                    return ret;
                }
            }
            else
            {
                // In this branch the selected states are passed unchanged, so the list can be
                // empty.
                var ret = ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(
                    _cpyId,
                    -1,
                    new[] { DrawingStatus.AllStatus },
                    Form.mefStateFilterSelector.Value,
                    Form.fabjobStateFilterSelector.GetSelectedValues().ToList(),
                    true);

                return ret;
            }
        }

        /// <summary>
        /// Méthode permettant de récupérer ou de créer une table des filtres pour tous les sous traitants
        /// </summary>
        /// <returns></returns>
        private SubcontractingFilter_Table CreateOrRetrieveSubcontractingCompagnyFilter()
        {
            // Each call queries the factory again and overwrites mSubcontractingFilter with the
            // result.
            mSubcontractingFilter = SubcontractingFilter_Factory.GetSubcontractingFilterTableByCompagny(_cpyId);
            return mSubcontractingFilter;
        }

        /// <summary>
        /// Méthode permettant de récupérer ou de créer une table de filtre pour la sélection des projet par pièce
        /// </summary>
        /// <returns></returns>
        private FabjobFilter_Table CreateOrRetrieveSubcontractingProjectFilter()
        {
            if (mRowFilterId > 0)
            {
                // A positive mRowFilterId limits the table to that single fabjob.
                return FabjobFilter_Factory.GetFabjobFilterTable(_cpyId, new[] { mRowFilterId });
            }
            else
            {
                // The last argument is true only when mRowFilterId is negative; for zero it is
                // false.
                var ret = FabjobFilter_Factory.GetFabjobFilterTable(_cpyId,
                    new[] { DrawingStatus.AllStatus },
                    Form.mefStateFilterSelector.Value,
                    Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), mRowFilterId < 0);

                return ret;
            }
        }

        #endregion 

        /// <summary>
        /// Méthode permettant de modifier la visiblité des boutons selons des critères
        /// </summary>
        /// <param name="enabled"></param>
        private void SetButtonVisibilityState(bool enabled = true)
        {
            // Both flags already include enabled, so passing false turns them off whatever tab is
            // selected.
            bool IsSubcontractingMode = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelSubContracting;
            bool IsFilterMode = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelFilter;


            // Grouping is usable only on the subcontracting tab, while the filter selector follows
            // enabled alone.
            Form.subcontractingGroupingSelector.Enabled = enabled && IsSubcontractingMode;
            Form.subcontractingFilterSelector.Enabled = enabled;

            // The buttons for each grouping are updated only while the grouping selector is
            // enabled.
            if (Form.subcontractingGroupingSelector.Enabled)
            {
                // Company grouping needs at least one loaded part with a PCE_ID above zero; when
                // no part table is loaded, the button is disabled.
                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Cpy, mSubcontractingPartTable?.Any(row => row.PCE_ID.ToInt32() > 0) ?? false);

                // MEF_ID is read from the underlying DataTable rows by column name, and at least
                // one positive value is needed to enable job grouping.
                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Jobs, mSubcontractingPartTable?.GetTable().AsEnumerable().Any(row => row[@"MEF_ID"].ToInt32() > 0) ?? false);

                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Note, _isForByCai);
            }
        }

        /// <summary>
        /// Méthode permettant de modifier la visibilité de certaines colonnes
        /// </summary>
        private void SetColumnVisibilityState()
        {
            // Column setup is handed to BuildSubcontractingColumns, together with whether the
            // shipping module is present.
            BuildSubcontractingColumns.Subcontracting(Form.dgvSubcontracting, mHaveShippinModule);
        }

        /// <summary>
        /// Méthode permettant de charger la donnée
        /// </summary>
        private void LoadGridData()
        {
            // Only the grid of the selected tab is reloaded; with any other tab selected, nothing
            // is loaded.
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                LoadSubContDataGrid();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelSubContracting)
            {
                LoadSubcontractingDataGrid();
            }
        }

        private void LoadSubContDataGrid()
        {
            Form.dgvFilter.LoadDataAuto();
        }

        private void LoadSubcontractingDataGrid()
        {
            Form.dgvSubcontracting.LoadDataAuto();
        }

        /// <summary>
        /// Méthode permettant de savoir si l'un ou l'autre des champs contenant la donnée est en charge de le faire
        /// </summary>
        /// <returns></returns>
        private bool IsSubContractingLoading()
        {
            // The wait animation flag of each grid is used as the sign that it is still loading.
            return Form.dgvFilter.EnableWaitAnim || Form.dgvSubcontracting.EnableWaitAnim;
        }

        private void UpdateButtonBlockingState()
        {
            // Buttons are enabled only when neither grid is loading and the save button is
            // disabled. The value is computed before the call to InvokeMethod, which applies it.
            var enabled = !IsSubContractingLoading() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(() =>
                {
                    
                    SetButtonVisibilityState(enabled);
                }
            );
        }
    }
}
