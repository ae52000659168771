/*
 * Reacts to a checkbox or radio toggle in the report filter tree and keeps the tree's summary
 * texts, the selected filter id lists and the loaded report data in step with it. The toggled
 * cell's parent node is classified by GetNodeType and routed. The date filter and drawing status
 * groups expand or collapse, text-entry filters demand a value, other typed nodes go to
 * UpdateFilter, and untyped nodes are handled by which node they are. For element nodes the id is
 * added to or removed from the site, project state or owner list, the project, phase and job data
 * are reloaded from those lists, and then dependent groups are refreshed. The date helpers write
 * period bounds into the two date editors and the date node's summary, while the drawing status
 * helpers fill the status combo once and mirror its selection into the status node's text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Base.Filter;
using NormeLin.Base.Project;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using DevComponents.AdvTree;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using System.ComponentModel.Design;
using DevComponents.DotNetBar;
using System.Linq;

namespace Jalvavel.Edition
{
    public partial class ReportFilterControl : SpUserControl
    {
        /// <summary>
        /// Runs as the tree's AfterCheck handler, as its own re-subscription further down shows;
        /// e.Cell.Parent is the node whose box changed, and the branch taken depends first on
        /// GetNodeType and, for None, on which node it is.
        /// </summary>
        private void spTreeView_FilterCheckBoxCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                // j'ai besoin d'un cursor ici en attendant l'expand progressif.
                this._spTreeView.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // BeginUpdate is paired with EndUpdate in the finally block, so the early returns
                // in the text-filter branch still end the update and restore the cursor.
                this._spTreeView.BeginUpdate();
                Node node = e.Cell.Parent;
                FilterDataType type = this.GetNodeType(node);
                if (type == FilterDataType.DateFilter)// Activation de la gestion de la date
                {
                    // Clears the date node's summary on every toggle; checking the node alone
                    // writes nothing back, so the text stays empty until a period or bound is
                    // chosen and UpdateDateTimeValue runs.
                    node.Cells[1].Text = String.Empty;
                    if (this._setDateFilterNode.Checked)
                    {
                        if (this.ExpandNodeOnCheck)
                        {
                            this._setDateFilterNode.Expanded = true;
                            this._setDateFilterNode.ExpandVisibility = eNodeExpandVisibility.Visible;
                        }
                    }
                    else
                    {// Désactivation
                        this._setDateFilterNode.Expanded = false;
                        this._setDateFilterNode.ExpandVisibility = eNodeExpandVisibility.Hidden;
                        // Unchecking the group also unchecks both bound nodes, so no begin or end
                        // bound stays active while the date filter is off.
                        this._grantHourFilterNode.Checked = false;
                        this._grantDateFilterNode.Checked = false;
                    }
                }

                else if (type == FilterDataType.ValidatedDocumentDrawing)
                {
                    if (this._validatedDocumentStatusFilter.Checked)
                    {
                        // Fills the status list on first check only, before the group is expanded.
                        this.InitializeDrawingStatus();
                        if (this.ExpandNodeOnCheck)
                        {
                            this._validatedDocumentStatusFilter.Expanded = true;
                            this._validatedDocumentStatusFilter.ExpandVisibility = eNodeExpandVisibility.Visible;
                        }
                    }
                    else
                    {
                        this._validatedDocumentStatusFilter.Expanded = false;
                        this._validatedDocumentStatusFilter.ExpandVisibility = eNodeExpandVisibility.Hidden;
                    }
                    // Called on both check and uncheck, so the status text is either rebuilt from
                    // the current selection or cleared.
                    this.UpdateDrawingStatusFilterText();
                }
                else if (type == FilterDataType.NotValidatedDocumentDrawing || type == FilterDataType.DrawingTitle || type == FilterDataType.DrawingDesignation)
                {
                    // These three filters take their value from the control hosted in the node's
                    // second cell.
                    if (node.Checked)
                    {
                        if (String.IsNullOrWhiteSpace(node.Cells[1].HostedControl.Text))// Si y a pas de valeur dans le textBox
                        {
                            // A check with an empty or whitespace-only box is undone and focus
                            // goes to the box, so the filter cannot be active without a value; for
                            // example checking with "  " typed leaves the node unchecked.
                            node.Checked = false;
                            node.Cells[1].HostedControl.Focus();
                            return;
                        }
                        else
                            return;// On peut changer de focus normalement
                    }
                    else
                        node.Cells[1].HostedControl.Text = String.Empty;// On supprimer donc la valeur dans le texbox
                }

                else if (type != FilterDataType.None)
                    this.UpdateFilter(type);

                else
                {
                    // Untyped nodes are told apart by identity: filter elements, period radio
                    // buttons under the date node, the two bound nodes, and the validation and
                    // extracted date nodes.
                    FilterElementNode feNode;
                    if (node is FilterElementNode)
                    {
                        feNode = (FilterElementNode)node;
                        string text = String.Empty;
                        foreach (Node subNode in node.Parent.Nodes)
                        {
                            if (subNode.Checked)
                            {
                                if (text != String.Empty)
                                    text += " & ";
                                text += "('";
                                text += subNode.Text.Trim();
                                text += "')";
                            }
                        }
                        // The parent's summary text is rebuilt from every checked sibling, not
                        // only the toggled node. For checked "A" then "B" it reads ('A') & ('B').
                        node.Parent.Cells[1].Text = text;
                        // A site toggle changes _vnSites, which all three factory queries take, so
                        // project, phase and job data are all reloaded.
                        if (node.Parent == _vnSite)
                        {
                            if (node.Checked)
                                this._vnSites.Add(feNode.Id);
                            else
                                this._vnSites.Remove(feNode.Id);
                            //Reload All Report Data
                            this._projectData = NormeLin.Base.Project.Project_Factory.GetProjectVentilationInfos(this._projectId, this._vnProjectStates, this._vnSites);
                            this._phaseData = NormeLin.Plm.Phase.Phase_Factory.GetPhaseVentilationInfos(this._projectId, this._vnProjectStates, this._vnSites);
                            this._jobData = NormeLin.Plm.Job.Job_Factory.GetJobVentilationInfos(this._projectId, this._vnProjectStates, this._vnOwners, this._vnSites);

                        }
                        // Project state ids go to _vnProjectStates, also an argument of all three
                        // queries, hence the full reload.
                        if (node.Parent == _vnGroupType)
                        {
                            if (node.Checked)
                                this._vnProjectStates.Add(feNode.Id);
                            else
                                this._vnProjectStates.Remove(feNode.Id);
                            //Reload All Report Data
                            this._projectData = NormeLin.Base.Project.Project_Factory.GetProjectVentilationInfos(this._projectId, this._vnProjectStates, this._vnSites);
                            this._phaseData = NormeLin.Plm.Phase.Phase_Factory.GetPhaseVentilationInfos(this._projectId, this._vnProjectStates, this._vnSites);
                            this._jobData = NormeLin.Plm.Job.Job_Factory.GetJobVentilationInfos(this._projectId, this._vnProjectStates, this._vnOwners, this._vnSites);
                        }
                        if (node.Parent == _vnOwner)
                        {
                            if (node.Checked)
                                this._vnOwners.Add(feNode.Id);
                            else
                                this._vnOwners.Remove(feNode.Id);
                            // Owners are only passed to the job query, so an owner toggle reloads
                            // job data alone.
                            this._jobData = NormeLin.Plm.Job.Job_Factory.GetJobVentilationInfos(this._projectId, this._vnProjectStates, this._vnOwners, this._vnSites);
                        }
                        // Set when at least one Display call below sets it; when it stays false,
                        // the pass at the end refreshes visible checked groups instead.
                        bool noFilter = false;
                        // A project toggle refreshes the dependent groups only if the site group
                        // has children; the owner and document category refreshes in this case
                        // leave noFilter unchanged.
                        if (feNode.Type == FilterDataType.Project)
                        {
                            if (this._vnSite.Nodes.Count > 0)
                            {
                                if (this._vnGroupType.Nodes.Count > 0)
                                {
                                    this.DisplayVentilationStatus();
                                    noFilter = true;
                                }
                                if (this._vnEquipmentType.Nodes.Count > 0)
                                {
                                    this.DisplayEquipmentTypeStatus();
                                    noFilter = true;
                                }
                                if (this._vnEquipmentCode.Nodes.Count > 0)
                                {
                                    this.DisplayEquipmentCodeStatus();
                                    noFilter = true;
                                }

                                if (this._vnEquipmentAffair.Nodes.Count > 0)
                                {
                                    this.DisplayEquipmentAffairStatus();
                                    noFilter = true;
                                }
                                if (this._vnOwner.Nodes.Count > 0)// Il y a des intervenants
                                {
                                    this.DisplayOwnerStatus();
                                }
                                if (this._vnDocumentCategory.Nodes.Count > 0)
                                {
                                    this.DisplayDocumentCategoryStatus();
                                }

                            }
                        }
                        else
                        {
                            // Outside the project case the refreshes cascade down: a site toggle
                            // refreshes owner, document category, equipment type, code and affair;
                            // an equipment type toggle refreshes code and affair; a code toggle
                            // refreshes affair; an owner toggle refreshes document category. Each
                            // refresh also needs children in its target group.
                            if (feNode.Type == FilterDataType.VentilationSite && this._vnOwner.Nodes.Count > 0)
                            {
                                this.DisplayOwnerStatus();
                                noFilter = true;
                            }
                            if (feNode.Type == FilterDataType.VentilationSite && this._vnDocumentCategory.Nodes.Count > 0)
                            {
                                this.DisplayDocumentCategoryStatus();
                                noFilter = true;
                            }
                            if (feNode.Type == FilterDataType.VentilationSite && this._vnEquipmentType.Nodes.Count > 0)
                            {
                                this.DisplayEquipmentTypeStatus();
                                noFilter = true;
                            }
                            if (feNode.Type == FilterDataType.VentilationSite || feNode.Type == FilterDataType.EquipmentType)
                            {
                                if (this._vnEquipmentCode.Nodes.Count > 0)
                                {
                                    this.DisplayEquipmentCodeStatus();
                                    noFilter = true;
                                }
                            }
                            if (feNode.Type == FilterDataType.VentilationSite || feNode.Type == FilterDataType.EquipmentType || feNode.Type == FilterDataType.EquipmentCode)
                            {
                                if (this._vnEquipmentAffair.Nodes.Count > 0)
                                {
                                    this.DisplayEquipmentAffairStatus();
                                    noFilter = true;
                                }
                            }
                            if (feNode.Type == FilterDataType.VentilationOwner && this._vnDocumentCategory.Nodes.Count > 0)
                            {
                                this.DisplayDocumentCategoryStatus();
                                noFilter = true;
                            }
                        }
                        // For example, a toggle whose type matches none of the branches above
                        // leaves noFilter false, so every visible, checked top-level node other
                        // than the date and drawing status groups is passed to
                        // DisplayNextFilterStatus.
                        if (!noFilter)
                        {
                            foreach (Node subnode in this._spTreeView.Nodes)
                            {
                                if (subnode != this._setDateFilterNode && subnode != this._validatedDocumentStatusFilter && subnode.Visible)
                                {
                                    if (subnode.Checked)
                                        this.DisplayNextFilterStatus(feNode, subnode);
                                }
                            }
                        }
                    }
                    else if (node.Parent == this._setDateFilterNode && node.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        // Both bounds start at the current time; the custom period matches none of
                        // the period nodes below, so for it start and end stay at that time.
                        DateTime start = DateTime.Now, end = DateTime.Now;
                        // Detached while the bound nodes are set in code, so those Checked changes
                        // don't run this handler again; it is reattached right after them.
                        this._spTreeView.AfterCheck -= new AdvTreeCellEventHandler(this.spTreeView_FilterCheckBoxCheck);
                        // Predefined periods force both bounds on and lock the bound nodes; the
                        // custom period clears and unlocks them so the user picks each bound
                        // separately.
                        if (node != this._customPeriodDateFilterNode)
                        {
                            this._grantHourFilterNode.Checked = true;
                            this._grantDateFilterNode.Checked = true;
                            this._grantHourFilterNode.Enabled = false;
                            this._grantDateFilterNode.Enabled = false;
                        }
                        else
                        {
                            this._grantHourFilterNode.Checked = false;
                            this._grantDateFilterNode.Checked = false;
                            this._grantHourFilterNode.Enabled = true;
                            this._grantDateFilterNode.Enabled = true;
                        }

                        this._spTreeView.AfterCheck += new AdvTreeCellEventHandler(this.spTreeView_FilterCheckBoxCheck);

                        if (node == this._lastWeekPeriodNode)
                            DateTimeFunctions.GetPreviousWeekPeriod(ref start, ref end);
                        else if (node == this._currentWeekPeriodNode)
                            DateTimeFunctions.GetCurrentWeekPeriod(ref start, ref end);
                        else if (node == this._lastMonthPeriodNode)
                            DateTimeFunctions.GetPreviousMonthPeriod(ref start, ref end);
                        else if (node == this._currentMonthPeriodNode)
                            DateTimeFunctions.GetCurrentMonthPeriod(ref start, ref end);
                        else if (node == this._lastYearPeriodNode)
                            DateTimeFunctions.GetPreviousYearPeriod(ref start, ref end);
                        else if (node == this._currentYearPeriodNode)
                            DateTimeFunctions.GetCurrentYearPeriod(ref start, ref end);
                        // Bounds are written before UpdateDateTimeValue so the summary shows them;
                        // for a predefined period both bound nodes are checked, giving "Du start
                        // au end", while for the custom period neither is, so the summary is
                        // empty.
                        this._dedBeginDate.Value = start;
                        this._dedEndDate.Value = end;
                        this.UpdateDateTimeValue();
                        // The editors are locked after any period choice; with the custom period,
                        // checking a bound node later re-enables its editor.
                        this._dedBeginDate.Enabled = false;// plus réaliste
                        this._dedEndDate.Enabled = false;// plus réaliste
                    }
                    //BeginDateControl Value
                    else if (node == this._grantHourFilterNode)
                    {
                        if (this._grantHourFilterNode.Checked)
                        {
                            this._dedBeginDate.Enabled = true;
                            // Checking the begin bound resets it to the current time and focuses
                            // the editor.
                            this._dedBeginDate.Value = DateTime.Now;
                            this._dedBeginDate.Select();
                        }
                        else
                        {
                            // DBNull.Value clears the editor rather than leaving the last date in
                            // it.
                            this._dedBeginDate.ValueObject = DBNull.Value;
                            this._dedBeginDate.Enabled = false;
                        }
                        // The summary is rebuilt after the begin date changes, so it shows the
                        // new begin value.
                        this.UpdateDateTimeValue();
                    }
                    else if (node == this._grantDateFilterNode)//EndDateControl Value
                    {
                        if (this._grantDateFilterNode.Checked)
                        {
                            this._dedEndDate.Enabled = true;
                            this._dedEndDate.Value = DateTime.Now;
                            this._dedEndDate.Select();
                        }
                        else
                        {
                            this._dedEndDate.ValueObject = DBNull.Value;
                            this._dedEndDate.Enabled = false;
                        }
                        // As for the begin bound, the summary is refreshed after the end date is
                        // set, so it shows the new value.
                        this.UpdateDateTimeValue();
                    }
                    else if (node == this._lastValidationDateFilterNode || node == this._extractedDateFilterNode)
                        this.UpdateFilter((FilterDataType)node.Tag);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the branches is passed to MessageBox.Show instead of reaching
                // the tree; the finally block still runs afterwards.
                MessageBox.Show(ex);
            }
            finally
            {
                this._spTreeView.EndUpdate();
                // The Arrow cursor is set, not whatever cursor the tree had before the wait
                // cursor.
                this._spTreeView.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Fills the drawing status list only when it is empty, which also keeps the
        /// SelectedValueChanged handler from being attached more than once.
        /// </summary>
        private void InitializeDrawingStatus()
        {
            if (this._drawingStatusList.Items.Count <= 0)
            {
                ComboBoxItem initItem = DrawingStatusHelper.GetComboBoxStatusFilter(DrawingStatus.InProgress);
                ComboBoxItem submittedItem = DrawingStatusHelper.GetComboBoxStatusFilter(DrawingStatus.Submitted);
                // The third item groups two statuses into a single choice.
                ComboBoxItem denialItems = DrawingStatusHelper.GetComboBoxStatusFilter(DrawingStatus.Delay2Reponse, DrawingStatus.Delay2Conception);
                this._drawingStatusList.Items.AddRange(new object[] { initItem, submittedItem, denialItems });
                this._drawingStatusList.SelectedValueChanged += _drawingStatusList_SelectedValueChanged;
                // Index 0, the in-progress item, is selected after the handler is attached.
                this._drawingStatusList.SelectedIndex = 0;
            }
        }

        private void _drawingStatusList_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UpdateDrawingStatusFilterText();
        }

        /// <summary>
        /// Builds the date node's summary as "Du {begin} au {end}", with "-" for a bound whose node
        /// is unchecked; it is empty when the date filter is off or neither bound is checked.
        /// </summary>
        private void UpdateDateTimeValue()
        {
            string filter = string.Empty;
            if (this._setDateFilterNode.Checked)
            {
                string beginText = string.Empty;
                string endText = string.Empty;
                if (this._grantHourFilterNode.Checked || this._grantDateFilterNode.Checked)
                {
                    // For example, begin checked and end unchecked gives "Du " followed by the
                    // begin value's ToString() and " au -".
                    if (this._grantHourFilterNode.Checked)
                        beginText = this._dedBeginDate.Value.ToString();
                    else
                        beginText = "-";

                    if (this._grantDateFilterNode.Checked)
                        endText = this._dedEndDate.Value.ToString();
                    else
                    {
                        // An unchecked end bound also has the end editor's value cleared here,
                        // each time the summary is rebuilt.
                        this._dedEndDate.ValueObject = DBNull.Value;
                        endText = "-";
                    }
                    filter = String.Format("Du {0} au {1}", beginText, endText);
                }
            }
            this._setDateFilterNode.Cells[1].Text = filter;
        }

        /// <summary>
        /// Mirrors the selected status item into the drawing status node as "Statut: {text}"; the
        /// text is empty when the node is unchecked, nothing is selected, or the item's Tag is not
        /// a DrawingStatus array.
        /// </summary>
        private void UpdateDrawingStatusFilterText()
        {
            string filter = string.Empty;
            if (this._validatedDocumentStatusFilter.Checked)
            {
                ComboBoxItem selectedItem = this._drawingStatusList.SelectedItem as ComboBoxItem;
                if (selectedItem != null)
                {
                    if (selectedItem.Tag is DrawingStatus[])
                        filter = String.Format("Statut: {0}", selectedItem.Text);
                }
            }
            this._validatedDocumentStatusFilter.Cells[1].Text = filter;
        }

        /// <summary>
        /// Shows or hides the children of subnode that belong to feNode, matching FilterType
        /// against feNode.Type and FilterId against feNode.Id; a child that is hidden is also
        /// unchecked.
        /// </summary>
        private void DisplayNextFilterStatus(FilterElementNode feNode, Node subnode)
        {
            bool updated = false;
            if (subnode != null && subnode.Nodes.Count > 0)
            {
                // This BeginUpdate/EndUpdate pair runs only when subnode has children, nested
                // inside the caller's own update.
                updated = true;
                this._spTreeView.BeginUpdate();
                foreach (Node node in subnode.Nodes)
                {
                    FilterElementNode filterNode = node as FilterElementNode;

                    if (filterNode.FilterType != feNode.Type)
                        continue;
                    if (filterNode.FilterId != feNode.Id)
                        continue;

                    // For example, unchecking an element with Id 5 hides and unchecks every child
                    // whose FilterType equals that element's type and whose FilterId is 5, while
                    // checking it shows them again.
                    filterNode.Visible = feNode.Checked;
                    if (!filterNode.Visible)
                    {
                        filterNode.Checked = false;
                    }
                }
            }

            if (updated)
            {
                this._spTreeView.EndUpdate();
            }
        }
    }
}
