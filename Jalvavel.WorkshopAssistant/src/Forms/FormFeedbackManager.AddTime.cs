/*
 * Implements the feedback manager's event handlers and helper actions: bulk editing of the
 * selected operations' time, two label-printing flows, the show and hide logic for the part and
 * bar previews, and the filter-panel and continuous-feedback controls. Each handler works on
 * shared state: the operation list, the form's controls, the two optional label managers and a
 * one-time sizing flag for the previews. Dialogs are created, loaded with Load() before they are
 * shown, and disposed through using declarations. Errors in the time and printing flows are caught
 * and shown in a message box rather than passed to the caller.
 */
#pragma warning disable 1591

namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin.Plm.Feedback;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.WSPARAM;
    using Jalvavel.Edition;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Forms.Metro;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Plm;
    using Jalvavel.Processes.Plm.Report;
    using Jalvavel.Processes.Plm.ViewModels;
    using Jalvavel.WorkshopAssistant.Modules;
    using Data = NormeLin;

    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        #region Private 方法

        /// <summary>
        /// 编辑选中的工序
        /// </summary>
        private void AddTime()
        {
            // 计算选中的工序的总用时
            try
            {
                // A null or empty operation list ends the method at once, before any dialog is
                // built.
                var timesValid = this._operations != null && this._operations.Count > 0;
                if (!timesValid)
                {
                    return;
                }

                var totalSeconds = 0.0;
                var count = 0;
                // Sums the durations of the selected operations only. Each Duration is converted
                // with ToLong, with 0L passed as the fallback argument.
                foreach (var operation in this._operations)
                {
                    if (operation.Selected)
                    {
                        totalSeconds += operation.Duration.ToLong(0L);
                        count++;
                    }
                }

                // With nothing selected there is nothing to edit, and returning here also keeps
                // the later division by count from dividing by zero.
                if (count == 0)
                {
                    return;
                }

                var currentTime = TimeSpan.FromSeconds(totalSeconds);

                // 显示选中的工序的总用时, 用于调整工序的总用时
                using var manager = new FormTimeManager(currentTime);
                manager.Load();

                var result = manager.ShowDialog();
                // The durations are written back only if the user confirms and the time actually
                // changed; Cancel or an unchanged value leaves every operation as it was.
                if (result == DialogResult.OK && currentTime != manager.Time)
                {
                    // 调整工序的总用时
                    var averageSeconds = manager.Time.TotalSeconds / count;
                    // Spreads the new total evenly over the selected operations. For example, with
                    // three selected operations of 60, 90 and 150 s (300 s in all), a new time of
                    // 6 minutes gives 360 / 3 = 120 s each. The Int32 cast truncates, so 100 s
                    // over 3 gives 33 s each, and the stored total becomes 99 s.
                    foreach (var operation in this._operations)
                    {
                        if (operation.Selected)
                        {
                            operation.Duration = (Int32)averageSeconds;
                        }
                    }

                    // 刷新工序列表
                    this.Form.dgvOpsApi.Refresh();
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void OnWorkstationChanging(Workstation a_WorkstationNew)
        {
            // Raises the workstation-change event only when a handler is subscribed. The new
            // workstation is passed in the event arguments.
            if (this._changeWorkstation != null)
            {
                this._changeWorkstation(this, new ChangeWorkstationEventArgs(a_WorkstationNew));
            }
        }

        /// <summary>
        /// 工作台是否停止刷新
        /// </summary>
        private Boolean IsResfreshDisable()
        {
            // True while either manager exists and is in label-management mode: part labels for
            // the CNC manager, or any label mode for the labels manager.
            return (this._cncManager != null && this._cncManager.PartLabelsmanagement) ||
                   (this._labelsManager != null && this._labelsManager.LabelsManagement);
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void PrintLabels()
        {
            try
            {

                // The CNC manager takes precedence: the labels manager is used only when no CNC
                // manager is in part or remnant label mode.
                if (this._cncManager != null &&
                    (this._cncManager.PartLabelsmanagement ||
                     this._cncManager.RemainLabelsmanagement))
                {

                    using var manager = new FormPrintExportedLabelManager(this.Context);
                    manager.Load();

                    // The user first picks processed CNC rows. The bar labels already generated
                    // for those rows are then looked up.
                    if (manager.ShowModal(eSlideSide.Right) == DialogResult.OK)
                    {
                        //找到已生成的物料条码信息									
                        var processing_BarLabels = Data.Plm.Feedback.ProcessingBarLabel.GetFromProcessingCncRowList(manager.SelectedProcessingCnc);

                        LabelResult[] result = null;

                        // In part-label mode a second dialog lets the user build the labels. The
                        // result stays null, and nothing is printed, unless that dialog returns
                        // OK.
                        if (this._cncManager.PartLabelsmanagement)
                        {
                            using var barLabelsManager = new FormBarsLabelManager(
                        this.Context, processing_BarLabels,
                        Jalvavel.WorkshopAssistant.Labels.BarsLabelMode.BarWithParts);
                            barLabelsManager.Load();

                            if (barLabelsManager.ShowModal(eSlideSide.Left) == DialogResult.OK)
                            {
                                result = barLabelsManager.ResultList.ToArray();
                            }
                        }
                        else if (this._cncManager.RemainLabelsmanagement)
                        {
                            // In remnant mode no dialog is shown: every bar label becomes a
                            // LabelResult with two null arguments and true, and all of them are
                            // printed.
                            var list = new List<LabelResult>();

                            foreach (var item in processing_BarLabels)
                            {
                                list.Add(new LabelResult(item, null, null, true));

                            }

                            result = list.ToArray();
                        }

                        if (result != null)
                        {
                            this._cncManager.PrintLabels(result);
                        }

                    }
                }
                else if (this._labelsManager != null)
                {
                    if (this._labelsManager.LabelsManagement)
                    {
                        // The labels for this branch come from the last feedback of the current
                        // employee and workstation. Part mode also passes the workstation's
                        // feedback-detail parameter.
                        LabelResultList labelResults = null;

                        if (this._labelsManager.PartLabelsmanagement)
                        {
                            using var manager = new FormPartsLabelManager(
                                this.Context,
                                Data.Plm.Feedback.ProcessingPartLabel.GetFromLastFeedback
                                (this.Context.EmpId,
                                    this.Context.WsId,
                                    this.WsParamGetter.IsFeedbackGuidDetail(this.Context.WsId)
                                    )
                                );
                            manager.Load();

                            // The dialog result is not checked here. Whatever ResultList holds
                            // after the dialog closes is printed, as long as it is not null.
                            manager.ShowModal(eSlideSide.Left);
                            labelResults = manager.ResultList;
                        }
                        else if (this._labelsManager.RemainLabelsmanagement && !this._labelsManager.PartLabelsmanagement)
                        {
                            using var manager = new FormBarsLabelManager(
                                this.Context,
                                Data.Plm.Feedback.ProcessingBarLabel.GetFromLastFeedback
                                (this.Context.EmpId,
                                   this.Context.WsId),
                                Jalvavel.WorkshopAssistant.Labels.BarsLabelMode.BarListOnly);

                            manager.Load();

                            manager.ShowModal(eSlideSide.Right);
                            labelResults = manager.ResultList;
                        }

                        if (labelResults != null)
                        {
                            this._labelsManager.PrintLabels(labelResults);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        private void BtnPreview2D_CheckedChanged(Object sender, EventArgs evt)
        {
            // Both panel switches run before the optional refresh, so the panels are already
            // visible when their preview is redrawn.
            this.SwitchPreview2D();
            this.SwitchPreview3D();
            if (this.Form.btnPreview2D.Checked)
            {
                // The preview is redrawn only when it is being shown, and only on the parts or bars
                // tab. Other tabs show the panels without refreshing them.
                if (this.GetType() == ProductionEntityType.Part)
                {
                    this.RefreshPartPreview();
                }
                else if (this.GetType() == ProductionEntityType.Nesting)
                {
                    this.RefreshBarPreview();
                }
            }
            // Resizing comes last, after the visibility changes above, so the layout uses the
            // final visible state.
            this.ResizeControl();
        }

        private void SwitchPreview2D()
        {
            // One-time sizing: the first call with a preview host splits the host's height between
            // the two panels, so a 400×600 host gives each panel 400×300. The flag is cleared only
            // when the host exists, so a call without a host leaves the sizing for a later call.
            if (this.flag_2SYBETRO)
            {
                if (this.GetPreviewHost() != null)
                {
                    this.flag_2SYBETRO = false;
                    //初始化两个预览的显示大小					
                    this.form.pnlPartPreview.Size = new Size(this.GetPreviewHost().Width, this.GetPreviewHost().Height / 2);
                    this.form.pnlBarPreview.Size = new Size(this.GetPreviewHost().Width, this.GetPreviewHost().Height / 2);
                }
            }
            //初始化2D预览显示隐藏状态					
            this.Form.pnlPartPreview.Visible = this.form.btnPreview2D.Checked;

            this.Form.splitter1.Visible = this.form.btnPreview2D.Checked;

            this.Form.pnlParts.Refresh();
        }

        private void SwitchPreview3D()
        {
            // Shares the same flag as SwitchPreview2D, so whichever of the two runs first with the
            // flag set does the sizing and clears it.
            if (this.flag_2SYBETRO)
            {
                this.flag_2SYBETRO = false;
                //初始化两个预览的显示大小				
                this.form.pnlPartPreview.Size = new Size(this.GetPreviewHost().Width, this.GetPreviewHost().Height / 2);
                this.form.pnlBarPreview.Size = new Size(this.GetPreviewHost().Width, this.GetPreviewHost().Height / 2);
            }
            //初始化2D预览显示隐藏状态
            this.Form.pnlBarPreview.Visible = this.form.btnPreview2D.Checked;

            this.Form.splitter2.Visible = this.form.btnPreview2D.Checked;

            this.Form.pnlBars.Refresh();


        }

        private void BtnRefreshPartPreview_Click(Object sender, EventArgs e)
        {
            this.RefreshPartPreview();
        }

        private void BtnRefreshBarPreview_Click(Object sender, EventArgs e)
        {
            this.RefreshBarPreview();
        }

        private void CbbScanMode_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Reconfigures the grid for the chosen scan mode before reloading the feedback data,
            // then clears any pending scan input and resizes the layout.
            this.ConfigureDgvForScanMode(this.Form.btnScanMode.Checked);
            this.LoadFeedbackData();
            this.ClearScanInput();
            this.ResizeControl();
        }

        private void BtnCheck2DAll_Click(Object sender, EventArgs e)
        {
            // Only acts on the parts tab. Rows whose bound item is not a feedback row are skipped.
            if (this.GetType() == ProductionEntityType.Part)
            {
                foreach (DataGridViewRow eachRow in this.Form.dgvParts.Rows)
                {
                    if (eachRow.DataBoundItem is Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row asPart)
                    {
                        this.Checking2D(asPart);
                    }
                }
            }

        }

        private void lblPartialPrevious_Click(Object sender, EventArgs e)
        {
            // The label acts as a clickable caption for its checkbox, toggling it only while the
            // checkbox is enabled.
            if (this.Form.chbPartialPrevious.Enabled)
            {
                this.Form.chbPartialPrevious.Checked = !this.Form.chbPartialPrevious.Checked;
            }
        }

        private void lblTotalPrevious_Click(Object sender, EventArgs e)
        {
            if (this.Form.chbTotalPrevious.Enabled)
            {
                this.Form.chbTotalPrevious.Checked = !this.Form.chbTotalPrevious.Checked;
            }
        }

        /// <summary>
        /// Runs whenever the filter panel is expanded or collapsed.
        /// </summary>
        private void expandablePanelFilter_ExpandedChanged(Object sender, ExpandedChangeEventArgs e)
        {
            // Saves the panel's expanded state in the local settings, from which ShowFilterFeedback restores it
            // next time.
            ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.FilterVisible = this.Form.expandablePanelFilter.Expanded;
        }

        private void expandableSplitter1_ExpandandCollapseButtonClick(Object sender, EventArgs e)
        {
            // The tooltip text is refreshed first so that the tooltip shown matches the button's
            // new state.
            this.RefreshToolTipForExpandableButton();
            this.Form.expandablePanelFilter.ExpandButton.ShowToolTip();
        }

        private void labelContinue_MarkupLinkClick(Object sender, MarkupLinkClickEventArgs e)
        {
            // Asks the user to log in, because turning on continuous feedback changes the
            // workstation production parameters of the user's role.
            using var manager = new FormAskLoginManager(this.Context, "开启连续反馈需要改动您角色的工作台生产参数, 是否继续？");
            manager.Load();
            // The validation handler is attached only for the duration of the modal dialog and
            // detached again afterwards.
            manager.LoginValidating += this.OnTransactionValidation;
            this.Form.lblPartialPrevious.Click -= this.lblPartialPrevious_Click;
            this.Form.lblTotalPrevious.Click -= this.lblTotalPrevious_Click;

            // The pulsing state of the clear-filters button is read before the dialog opens. If it
            // was pulsing, Pulse is called again once the dialog has closed.
            var isPulsing = this.Form.btnClearFilters.IsPulsing;
            if (manager.ShowModal(eSlideSide.Left) == DialogResult.OK)
            {
                // Only after a confirmed login are both continuous-feedback options applied and
                // their checkboxes enabled.
                this.ApplyTotalPrevious();
                this.ApplyPartialPrevious();

                this.Form.chbTotalPrevious.Enabled = true;
                this.Form.chbPartialPrevious.Enabled = true;
            }
            if (isPulsing)
            {
                this.Form.btnClearFilters.Pulse();
            }
            manager.LoginValidating -= this.OnTransactionValidation;
            this.Form.lblPartialPrevious.Click -= this.lblPartialPrevious_Click;
            this.Form.lblTotalPrevious.Click -= this.lblTotalPrevious_Click;
        }
        #endregion Private 方法
    }
}
#pragma warning restore 1591
