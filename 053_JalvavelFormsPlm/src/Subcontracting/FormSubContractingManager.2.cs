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
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Plm.Analysis.Employee;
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
            Processing_Tooling_Row toolingRow = _toolingTable.FindPrimaryKey(pos, tolId);

            // When no tooling row exists for (pos, tolId), nothing is re-linked and the call does
            // nothing.
            if (toolingRow != null)
            {
                // Builds a copy of the tooling row keyed on the new PCS_ID, adds it, then removes
                // the old one; the key cannot be changed in place, so the copy must be added
                // before the original is dropped.
                Processing_Tooling_Row newTollingRow = new Processing_Tooling_Row(_toolingTable.GetTable());

                newTollingRow.PCT_ACT = toolingRow.PCT_ACT;
                newTollingRow.PCT_QTY = toolingRow.PCT_QTY;
                newTollingRow.PCT_TIM = toolingRow.PCT_TIM;
                newTollingRow.PCS_ID = fabjobRow.PCS_ID;
                newTollingRow.TOL_ID = toolingRow.TOL_ID;

                _toolingTable.NewRow(newTollingRow);
                _toolingTable.Remove(toolingRow);
            }
        }


        /// <summary>
        /// Chargement des tables des gammes de fabrication
        /// </summary>
        /// <param name="mefId"></param>
        private void LoadJobTables(int mefId)
        {
            // -1 stands for "no job loaded", so the first call, or a call after an empty load,
            // always reloads.
            int cacheMefId = -1;

            if (_fabjobTable?.Count > 0)
            {
                cacheMefId = _fabjobTable.GetFirst().MEF_ID.ToInt32();
            }


            // The cache is keyed only by the MEF_ID of the first job row: if the same mefId is
            // asked for again, the loaded tables are kept as they are and nothing is cleared.
            if (cacheMefId != mefId)
            {
                SpDatabase.Clear();
            }
            else
            {
                return;
            }

            // All tables are reset together so that the null checks below rebuild the full set for
            // the new mefId; a table left over from the old job would stay registered with the
            // wrong job.
            _fabjobTable = null;
            _fabdetTable = null;
            _toolingTable = null;
            _srcTable = null;
            _prodEntityTable = null;

            if (_fabjobTable == null)
            {
                // The job table is loaded first because every other table declares its dependency
                // on it through MEF_ID; adding a dependency before the job table exists would have
                // no parent to point at.
                SpDatabase.DataSetMode = true;
                _fabjobTable = Processing_Factory.GetByMefIdWithQtyPart(mefId);
                SpDatabase.Add(_fabjobTable);
            }

            if (_prodEntityTable == null)
            {
                _prodEntityTable = Processing_Prod_Entity_Factory.GetByMefId(mefId);
                SpDatabase.Add(_prodEntityTable);
                SpDatabase.AddDependency(_prodEntityTable, @"MEF_ID", _fabjobTable, @"MEF_ID");
            }

            if (_fabdetTable == null)
            {
                _fabdetTable = Processing_Fabdet_Factory.GetByMefId(mefId);
                // Index on (MEF_ID, MPP_ID, MIC_ID) for lookups of detail rows within the job.
                _fabdetTable.AddIndex(@"MEF_ID", @"MPP_ID", @"MIC_ID");
                SpDatabase.Add(_fabdetTable);
                SpDatabase.AddDependency(_fabdetTable, @"MEF_ID", _fabjobTable, @"MEF_ID");
            }

            if (_toolingTable == null)
            {
                _toolingTable = Processing_Tooling_Factory.GetByMefId(mefId);
                SpDatabase.Add(_toolingTable);
                SpDatabase.AddDependency(_toolingTable, @"MEF_ID", _fabjobTable, @"MEF_ID");
            }

            if (_srcTable == null)
            {
                _srcTable = Processing_Src_Factory.GetByMefId(mefId);
                SpDatabase.Add(_srcTable);
                SpDatabase.AddDependency(_srcTable, @"MEF_ID", _fabjobTable, @"MEF_ID");
                // The source table depends on the job table through two columns, its own MEF_ID
                // and MEF_ID_SRC, so both sides of a source link follow changes to the jobs.
                SpDatabase.AddDependency(_srcTable, @"MEF_ID_SRC", _fabjobTable, @"MEF_ID");
            }
        }

        private SOLVEVAN_Table GetTableByFilter()
        {
            SOLVEVAN_Table ret = null;

            // ByPce has no case here, so that filter returns null and no filter table is shown.
            switch (SelectedFilter)
            {
                case SubcontractingFilter.ByCpy:
                    ret = CreateOrRetrieveSubcontractingFabjobFilter();
                    break;
                case SubcontractingFilter.ByProj:
                    ret = CreateOrRetrieveSubcontractingProjectFilter();
                    break;
                case SubcontractingFilter.BySupplier:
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

            // ByPce and any unlisted filter value fall back to loading every subcontracted part of
            // the company.
            switch (SelectedFilter)
            {
                case SubcontractingFilter.ByCpy:
                    ret = SubcontractingPart_Factory.GetByComId(_currentCom.ID, IncludePceData);
                    break;
                case SubcontractingFilter.ByProj:
                    ret = SubcontractingPart_Factory.GetByMefId(_currentCom.ID, _currentPce, IncludePceData);
                    break;
                case SubcontractingFilter.BySupplier:
                    ret = SubcontractingPart_Factory.GetByCpyIdAndSupId(_cpyId, _currentCom.ID, IncludePceData);
                    break;
                case SubcontractingFilter.ByPce:
                default:
                    ret = SubcontractingPart_Factory.GetByCpyId(_cpyId, IncludePceData);
                    break;
            }

            // The late-loading manager is optional; when present it starts filling the deferred
            // columns of the table just fetched.
            if (_lateLoadingManager != null)
            {
                _lateLoadingManager.StartLoading(ret);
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
            if (Form.subcontractingFilterSelector.Value == SubcontractingFilter.ByCpy)
            {
                // A positive project id narrows the list to that one project; zero or negative
                // falls back to the status filters.
                if (_projectIdToFilter > 0)
                {
                    return ProjectFilter_Factory.GetProjectFilterTableByProjectIds(_cpyId, _projectIdToFilter);
                }
                else
                {
                    var fjobStatusFilter = Form.fabjobStateFilterSelector.GetSelectedValues();

                    var ret = ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(
                        _cpyId,
                        -1,
                        new[] { DrawingStatus.NotDefined },
                        Form.mefStateFilterSelector.Value,
                        fjobStatusFilter.Length > 0 ? fjobStatusFilter.ToList() : new List<MefStatusFilter> { MefStatusFilter.None },
                        true);

                    return ret;
                }
            }
            else
            {
                var ret = ProjectFilter_Factory.GetProjectFilterTableByProjectStatus(
                    _cpyId,
                    -1,
                    new[] { DrawingStatus.NotDefined },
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
            // The table is always reloaded and cached in the field; nothing is retrieved from a
            // previous call despite the name.
            _subcontractingFilterTable = SubcontractingFilter_Factory.GetSubcontractingFilterTableByCompagny(_cpyId);
            return _subcontractingFilterTable;
        }

        /// <summary>
        /// Méthode permettant de récupérer ou de créer une table de filtre pour la sélection des projet par pièce
        /// </summary>
        /// <returns></returns>
        private FabjobFilter_Table CreateOrRetrieveSubcontractingProjectFilter()
        {
            if (_projectIdToFilter > 0)
            {
                return FabjobFilter_Factory.GetFabjobFilterTable(_cpyId, _projectIdToFilter);
            }
            else
            {
                var ret = FabjobFilter_Factory.GetFabjobFilterTable(_cpyId,
                    new[] { DrawingStatus.NotDefined },
                    Form.mefStateFilterSelector.Value,
                    Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), _projectIdToFilter < 0);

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
            // Both modes are false when enabled is false, so disabling turns everything off
            // whatever tab is selected.
            bool IsSubcontractingMode = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelSubContracting;
            bool IsFilterMode = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelFilter;


            Form.subcontractingGroupingSelector.Enabled = enabled && IsSubcontractingMode;
            Form.subcontractingFilterSelector.Enabled = enabled;

            // The grouping buttons are only re-evaluated while the selector is enabled; otherwise
            // they keep their previous state.
            if (Form.subcontractingGroupingSelector.Enabled)
            {
                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Cpy, _subcontractingTable?.Any(row => row.PCE_ID.ToInt32() > 0) ?? false);

                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Fabjob, _subcontractingTable?.GetTable().AsEnumerable().Any(row => row[@"MEF_ID"].ToInt32() > 0) ?? false);

                Form.subcontractingGroupingSelector.EnableButton(
                    SubcontractingGrouping.Note, _isForByCai);
            }
        }

        /// <summary>
        /// Méthode permettant de modifier la visibilité de certaines colonnes
        /// </summary>
        private void SetColumnVisibilityState()
        {
            BuildSubcontractingColumns.Subcontracting(Form.dgvSubcontracting, _lateLoading);
        }

        /// <summary>
        /// Méthode permettant de charger la donnée
        /// </summary>
        private void LoadGridData()
        {
            // Only the grid of the selected tab is reloaded; any other tab leaves both grids
            // untouched.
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
            // A grid showing its wait animation is treated as still loading.
            return Form.dgvFilter.EnableWaitAnim || Form.dgvSubcontracting.EnableWaitAnim;
        }

        private void UpdateButtonBlockingState()
        {
            // Buttons stay blocked while either grid loads or while there are unsaved changes,
            // which the enabled Save button signals.
            var enabled = !IsSubContractingLoading() && !Form.tsBtnSave.Enabled;
            // The state change is invoked on the form, as this may be called from a loading thread
            // that cannot touch the controls directly.
            Form.InvokeMethod(() =>
                {
                    
                    SetButtonVisibilityState(enabled);
                }
            );
        }
    }
}
