/*
 * Handlers and helpers for the project analysis form. Workstation tree clicks and load changes
 * update _workstationSelected and then call LoadWsAndTr. A set of predicates reads the nullable
 * _projectAnalysisFilter. The part grid is filtered by the drawing and assembly search boxes,
 * whose lookup queries are scoped by _analysisFilterObj.CurrentId. Other members cache the
 * progress colour, gate bar-grid editing, build grid columns (adding one quantity column per
 * feedback type) and toggle the remaining-load display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cn;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Feedback.Feedback_Type;
using NormeLin.Plm;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis.Workstations;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        /// <summary>
        /// Keeps the clicked node as the current workstation only when it is a WorkstationNode.
        /// Otherwise the selection is cleared, and LoadWsAndTr still runs with _workstationSelected
        /// null.
        /// </summary>
        private void OnWorkstationNodeClick(object sender, AdvTreeNodeEventArgs e)
        {
            WorkstationNode workstationNode;
            if (e.Node is WorkstationNode)
            {
                workstationNode = (WorkstationNode)e.Node;
                _workstationSelected = workstationNode;
            }
            else
            {
                _workstationSelected = null;
            }
            LoadWsAndTr();
        }

        /// <summary>
        /// Refreshes command and form state and re-enables both load toggle buttons. The current
        /// workstation is then taken again from the tree's SelectedNode, because EventArgs carries
        /// no node.
        /// </summary>
        private void OnWorkstationLoadChanged(object sender, EventArgs e)
        {
            UpdateCommandsState();
            UpdateState();
            base.Form.btnRemainWsLoad.Enabled = true;
            base.Form.btnUnsentWsLoad.Enabled = true;
            // A selected node that is not a WorkstationNode clears the current workstation.
            if (((AdvTree)base.Form.projectWsAnalysisControl1.SpWorkstationLoad).SelectedNode is WorkstationNode)
            {
                WorkstationNode workstationNode = (WorkstationNode)((AdvTree)base.Form.projectWsAnalysisControl1.SpWorkstationLoad).SelectedNode;
                _workstationSelected = workstationNode;
            }
            else
            {
                _workstationSelected = null;
            }
            LoadWsAndTr();
        }

        /// <summary>
        /// Any tab switch triggers a full RefreshMe.
        /// </summary>
        private void OnTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            RefreshMe();
        }

        /// <summary>
        /// This and the seven similar predicates below each compare SelectedProjectAnalysisFilter
        /// with one ProjectAnalysisFilter member.
        /// </summary>
        private bool IsTaskFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.Task;
        }

        private bool IsProjectFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.Project;
        }

        private bool IsPartFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.Part;
        }

        private bool IsSubPartFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.SubPart;
        }

        private bool IsDrawingFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.Drawing;
        }

        private bool IsAssemblyFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.Assembly;
        }

        private bool IsPartLotFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.PartLot;
        }

        private bool IsAssemblyLotFilter()
        {
            return HasFilter() && SelectedProjectAnalysisFilter == ProjectAnalysisFilter.AssemblyLot;
        }

        private bool HasFilter()
        {
            // Every Is...Filter check requires _projectAnalysisFilter to be set, so with no filter, all of them
            // return false.
            return _projectAnalysisFilter.HasValue;
        }

        /// <summary>
        /// Builds a DataView row filter from the two search boxes, adding one clause per box that
        /// has a key. For example, drawing key 12 and assembly key 7 give "DWG_ID=12 AND NST_ID=7".
        /// With neither key set, text stays null, which removes the row filter and shows all rows.
        /// When DataTableFilter is null nothing happens, and UpdateState is not called either.
        /// </summary>
        private void ApplyPartFilter()
        {
            string text;
            if (DataTableFilter != null)
            {
                text = null;
                List<string> list = new List<string>();
                if (base.Form.dbstbDrawing.ValeurCleInt != null)
                {
                    list.Add("DWG_ID=" + base.Form.dbstbDrawing.ValeurCleInt.ToInt32(0));
                }
                if (base.Form.dbstbAssembly.ValeurCleInt != null)
                {
                    list.Add("NST_ID=" + base.Form.dbstbAssembly.ValeurCleInt.ToInt32(0));
                }
                if (list.Count > 0)
                {
                    text = string.Join(" AND ", list);
                }
                DataTableFilter.DefaultView.RowFilter = text;
                UpdateState();
            }
        }

        /// <summary>
        /// Only empties the box texts. It does not call ApplyPartFilter, so the current row filter
        /// stays until that runs.
        /// </summary>
        private void ClearPartFilter()
        {
            base.Form.dbstbDrawing.Text = string.Empty;
            base.Form.dbstbAssembly.Text = string.Empty;
        }

        /// <summary>
        /// Acts only while the part filter panel is visible. It puts both boxes into query mode
        /// before assigning their lookup queries, all scoped to _analysisFilterObj.CurrentId.
        /// </summary>
        private void InitPartFilterQueries()
        {
            if (base.Form.pnlPartFilter.Visible)
            {
                if (!base.Form.dbstbDrawing.ModeRequete)
                {
                    base.Form.dbstbDrawing.ModeRequete = true;
                }
                if (!base.Form.dbstbAssembly.ModeRequete)
                {
                    base.Form.dbstbAssembly.ModeRequete = true;
                }
                ProjectAnalysisFilter projectAnalysisFilter = SelectedProjectAnalysisFilter;
                // Task and Project both scope the two boxes to project queries. PartLot sets only
                // the drawing query, and AssemblyLot sets only the assembly query. Any other
                // filter leaves both queries as they were.
                if (projectAnalysisFilter == ProjectAnalysisFilter.Task || projectAnalysisFilter == ProjectAnalysisFilter.Project)
                {
                    base.Form.dbstbDrawing.Requete = Drawing_Factory.sRequeteDrawingForProject(_analysisFilterObj.CurrentId, true);
                    base.Form.dbstbDrawing.Requete = Drawing_Factory.sRequeteDrawingForProject(_analysisFilterObj.CurrentId, true);
                    base.Form.dbstbAssembly.Requete = Assembly_Factory.sRequeteAssemblyForProject(_analysisFilterObj.CurrentId, true);
                }
                else if (projectAnalysisFilter == ProjectAnalysisFilter.PartLot)
                {
                    base.Form.dbstbDrawing.Requete = Drawing_Factory.sRequeteDrawingForContract(_analysisFilterObj.CurrentId);
                }
                else if (projectAnalysisFilter == ProjectAnalysisFilter.AssemblyLot)
                {
                    base.Form.dbstbAssembly.Requete = Assembly_Factory.sRequeteAssemblyForContract(_analysisFilterObj.CurrentId);
                }
            }
        }

        /// <summary>
        /// Caches in colorWhenNotFound the colour of the feedback type whose order is Progress,
        /// looked up by _prjId. Later calls reuse the cache. If the table is null or empty, nothing
        /// is cached, so the next call queries again, and the default progress colour is returned
        /// meanwhile.
        /// </summary>
        private Color GetProgressColor()
        {
            Feedback_Type_Table feedback_Type_Table;
            if (!colorWhenNotFound.HasValue)
            {
                feedback_Type_Table = Feedback_Type_Factory.GetByCpyId(_prjId);
                if (feedback_Type_Table != null && feedback_Type_Table.Count > 0)
                {
                    // FDB_TYP_COU is converted to an int and read as a packed ARGB value.
                    colorWhenNotFound = Color.FromArgb(feedback_Type_Table.First((Feedback_Type_Row fbkType) => fbkType.FDB_TYP_ORD.ToEnumType<Feedback_Type_Ord>() == Feedback_Type_Ord.Progress).FDB_TYP_COU.ToInt32(0));
                }
            }
            return colorWhenNotFound ?? ValvoNia.UI.Constants.DefaultProgressQuantityColor;
        }

        /// <summary>
        /// Task, Project and both lot filters share bsFilter and differ only in display column,
        /// with the two lot filters both using CTT_NUM. Any other filter returns null and leaves
        /// the caller's displayMember untouched.
        /// </summary>
        private BindingSource GetFilterBindingSource(ref string displayMember)
        {
            switch (SelectedProjectAnalysisFilter)
            {
                case ProjectAnalysisFilter.Task:
                    displayMember = "TSK_NAM";
                    return base.Form.bsFilter;
                case ProjectAnalysisFilter.Project:
                    displayMember = "PRJ_NAM";
                    return base.Form.bsFilter;
                case ProjectAnalysisFilter.PartLot:
                    displayMember = "CTT_NUM";
                    return base.Form.bsFilter;
                case ProjectAnalysisFilter.AssemblyLot:
                    displayMember = "CTT_NUM";
                    return base.Form.bsFilter;
                default:
                    return null;
            }
        }

        private void UpdateBarsGridPermissions()
        {
            // flag is true when the analysis object is multiple and has either a non-empty
            // MultipleIds or a positive CurrentId.
            bool flag = (_analysisFilterObj.IsMultiple() && _analysisFilterObj.MultipleIds.Length != 0) || (_analysisFilterObj.IsMultiple() && _analysisFilterObj.CurrentId > 0);
            bool flag2 = function == null;
            // With flag true, all four editing permissions are turned off whatever the function
            // rights. With no function, the grid settings are not changed.
            if (!flag2)
            {
                base.Form.projectBarAnalysisControl1.DgvBars.AllowDrop = (!flag && function.bModification);
                base.Form.projectBarAnalysisControl1.DgvBars.AllowUserToAddRows = (!flag && function.bCreation);
                base.Form.projectBarAnalysisControl1.DgvBars.CanEditGrid = (!flag && function.bModification);
                base.Form.projectBarAnalysisControl1.DgvBars.AllowUserToDeleteRows = (!flag && function.bDelete);
            }
        }

        private void BuildColumns()
        {
            BuildProjectAnalysisColumns.Assemblies(base.Form.dgvAssemblies);
            // _projectAnalysisFilter is nullable, so when no filter is set, the lot flag is false.
            BuildProjectAnalysisColumns.Part(base.Form.dgvParts, showPartCheck, false, _projectAnalysisFilter == ProjectAnalysisFilter.PartLot);
            BuildProjectAnalysisColumns.Operations(base.Form.dgvOperations);
            BuildProjectAnalysisColumns.Analysis(base.Form.projectBarAnalysisControl1.DgvBars, showPartCheck);
            BuildProjectAnalysisColumns.Feedback(base.Form.projectBarAnalysisControl1.DgvManBars);
            BuildWorkstationsFbkColumns.WorkstationsBarsFeedback(base.Form.projectBarAnalysisControl1.DgvFfcBars, false);
            base.Form.projectBarAnalysisControl1.LoadManualConfig();
            // These read-only settings come after LoadManualConfig, so they override any value it
            // set for these properties.
            base.Form.projectBarAnalysisControl1.DgvFfcBars.EditGrid = false;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.AllowUserToDeleteRows = false;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.CanEditGrid = false;
        }

        /// <summary>
        /// Adds one text column to dgvParts for each feedback type of _prjId, keeping the loaded
        /// table in _feedbackTable.
        /// </summary>
        private void AddFeedbackQuantityColumns()
        {
            _feedbackTable = Feedback_Type_Factory.GetByCpyId(_prjId);
            if (_feedbackTable != null && _feedbackTable.Count > 0)
            {
                foreach (Feedback_Type_Row feedback_Type_Row in _feedbackTable)
                {
                    Feedback_Type_Ord feedback_Type_Ord = feedback_Type_Row.FDB_TYP_ORD.ToEnumType<Feedback_Type_Ord>();
                    // Orders below 5000 are always shown. Order 5000 is shown only when the
                    // ShippingManagement module is present, and larger orders are skipped.
                    if ((int)feedback_Type_Ord < 5000 || ((int)feedback_Type_Ord == 5000 && global::ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(global::ValvoNia.Base.Features.ShippingManagement)))
                    {
                        // The list is created on first use, so it stays null when no column
                        // qualifies.
                        if (_dataGridCustomColumns == null)
                        {
                            _dataGridCustomColumns = new List<DataGridViewColumn>();
                        }
                        DataGridViewColumn dataGridViewColumn = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
                        // The name is lower-cased and then title-cased for the header.
                        dataGridViewColumn.HeaderText = StringFunctions.ToTitleCase(feedback_Type_Row.FDB_TYP_NAM.ToString().ToLowerInvariant());
                        // Binds to a property named after the order number, so a type with order
                        // 3000 reads "Quantity3000".
                        dataGridViewColumn.DataPropertyName = $"Quantity{(int)feedback_Type_Ord}";
                        base.Form.dgvParts.Columns.Add(dataGridViewColumn);
                        _dataGridCustomColumns.Add(dataGridViewColumn);
                    }
                }
            }
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // A refresh only happens while saving is enabled. reviewReloadNeeded is set first so the refresh can
            // tell that it was requested.
            if (base.Form.tsBtnSave.Enabled)
            {
                reviewReloadNeeded = true;
                RefreshMe();
            }
        }

        /// <summary>
        /// Toggles the remaining-value display of the workstation load tree.
        /// </summary>
        private void OnRemainWsLoadClick(object sender, EventArgs e)
        {
            // A click is ignored while remaining is checked and unsent is not, so this click
            // cannot leave both buttons unchecked.
            if (!base.Form.btnUnsentWsLoad.Checked && base.Form.btnRemainWsLoad.Checked)
            {
                return;
            }
            base.Form.btnRemainWsLoad.Checked = !base.Form.btnRemainWsLoad.Checked;
            base.Form.projectWsAnalysisControl1.SpWorkstationLoad.ShowRemainValue = base.Form.btnRemainWsLoad.Checked;
            ((SpWorkstationTree)base.Form.projectWsAnalysisControl1.SpWorkstationLoad).RebuildTree();
        }
    }
}
