/*
 * Routes one scanned barcode to the feedback screen: it selects matching rows, narrows a filter
 * box, switches the workstation, or fills input fields. Helper.GetBarcodeType classifies the code
 * and the switch dispatches on that type. Most types call SelectMatchingRows when scan mode data
 * exists and SelectView on a filter box otherwise, and the selected tab of tsModeChoser decides
 * which filters are allowed. Workstation codes can call OnWorkstationChanging before the selection
 * runs, and several types are parsed from fixed positions or separators. An exception is shown in
 * a message box, and the value built so far is then returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Tracking;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Console = System.Console;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, Modules.IWorkstationSwitch
    {

        /// <summary>
        /// The result starts true, so a case that only raises an alert or finds nothing to do still
        /// reports true. Only explicit returns and SelectView results make it false.
        /// </summary>
        public override bool ProcessBarCode(string barCode)
        {
            var returnValue = true;
            Console.WriteLine("****FormFeedbackManager.ProcessBarCode*********" + Name);
            try
            {
                // The type picks the case below. A type with no case falls to default and returns
                // false.
                var barcodeType = Helper.GetBarcodeType(barCode);

                // These locals are declared once, before the switch, because all switch sections
                // share one declaration space in C#. Declaring the same name in two cases would
                // not compile.
                int innerWsId, innerMefId;
                int innerId;
                int operationTypeId;
                int innerDwgId, innerAssId;
                string nesbon, barNo;
                string _projects, part;
                int separatorIndex;


                switch (barcodeType)
                {
                    #region 工作站二维码

                    // This code carries two base-36 ids. The first is matched against MEF_ID of
                    // rows and the last against workstation ids.
                    case BarcodeType.FabjobWs:
                        innerWsId = barCode.ParseLastBase36Id();
                        innerMefId = barCode.ParseFirstBase36Id();
                        // When the code names a different workstation, that workstation must be in
                        // _workstationList. It is switched first, and the row selection then runs
                        // for the new workstation.
                        if (innerWsId != Context.WsId)
                        {
                            if (this._workstationList.Contains(innerWsId))
                            {
                                var workcenter = this._workstationList[innerWsId];
                                this.OnWorkstationChanging(workcenter);
                                // In scan mode (_scanModeData set) every scan selects its rows through
                                // SelectMatchingRows instead of a filter box.
                                if (this._scanModeData != null)
                                {
                                    SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == innerMefId, true, null, false);
                                }
                                else
                                {
                                    returnValue = this.SelectView(this.Form.dbstbFabjob, innerMefId, row => row.MEF_ID.ToInt32(0) == innerMefId, false, true);
                                }
                            }
                            else
                            {
                                // For an unknown workstation, the alert shows its WS_NAM from
                                // Context.WsTable, or the bare numeric id when no row matches.
                                // Nothing is selected.
                                var ws_row = this.Context.WsTable.FirstOrDefault(row => row.WS_ID.ToInt32(0) == innerWsId);

                                string wsName = innerWsId.ToString();
                                if (ws_row != null) wsName = ws_row.WS_NAM.ToStringValue();
                                Helper.AlertUnavailableWorkstation(wsName, this.Context.FormMainManager.Form);
                            }
                        }
                        else
                        {
                            // The code names the current workstation, so only the row selection
                            // runs, with the same arguments as after a switch.
                            if (this._scanModeData != null)
                            {
                                SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == innerMefId, true, null, false);
                            }
                            else
                            {
                                returnValue = SelectView(this.Form.dbstbFabjob, innerMefId, row => row.MEF_ID.ToInt32(0) == innerMefId, false, true);
                            }
                        }

                        break;
                    #endregion
                    case BarcodeType.Workstation:
                        // This code carries a single workstation id.
                        innerId = Extension.InnerId(barCode);
                        // While a current workstation is set, this code only switches
                        // workstations. Scanning the current one does nothing, and an id outside
                        // _workstationList raises the alert below.
                        if (_workstation != null)
                        {
                            if (this._workstationList.Contains(innerId))
                            {
                                if (innerId != this.Context.WsId)
                                {
                                    var workcenter = this._workstationList[innerId];
                                    OnWorkstationChanging(workcenter);
                                }
                            }
                            else
                            {

                                var ws_row = this.Context.WsTable.FirstOrDefault(row => row.WS_ID.ToInt32(0) == innerId);

                                string wsName = innerId.ToString();
                                if (ws_row != null) wsName = ws_row.WS_NAM.ToStringValue();
                                Helper.AlertUnavailableWorkstation(wsName, this.Context.FormMainManager.Form);
                            }

                        }
                        else
                        {
                            // With no current workstation, on the API operations tab the scanned
                            // workstation is written into every listed operation instead of
                            // filtering.
                            if (this.Form.tsModeChoser.SelectedTab == this.Form.tiOpsApi)
                            {
                                // With no operations loaded, the scan is ignored and the
                                // workstation filter below is not touched either.
                                if (!(this._operations?.Count > 0))
                                {
                                    break;
                                }

                                // The id must exist in WsTable so that its trimmed WS_NAM can be
                                // copied alongside the id.
                                Ws_Row ws_Row = this.Context.WsTable.FirstOrDefault(row => row.WS_ID.ToInt32(0) == innerId);
                                if (ws_Row != null)
                                {
                                    foreach (OperationViewModel operationViewModel in this._operations)
                                    {
                                        operationViewModel.WsId = innerId;
                                        operationViewModel.WsName = ws_Row.WS_NAM.ToTrim();
                                    }
                                    // The view models were changed in place, so the grid is
                                    // redrawn to show the new workstation names before the
                                    // checking mode is refreshed.
                                    this.Form.dgvOpsApi.Refresh();

                                    this.RefreshCheckingMode();
                                    break;
                                }
                                // The workstation id is not in WsTable, so the scan fails and the
                                // filter below is skipped.
                                returnValue = false;
                                if (!returnValue) break;
                            }

                            // This step is reached only off the operations tab, and only when the
                            // workstation filter box is shown. It is the one SelectView call here
                            // whose fourth argument is true.
                            if (this.Form.dbstbWorkstation.Visible)
                            {
                                returnValue = SelectView(this.Form.dbstbWorkstation, innerId, row => row.WS_ID.ToInt32(0) == innerId, true, false);
                            }
                        }

                        break;
                    case BarcodeType.Project:
                        // In scan mode, project codes select rows on any tab. Otherwise only the
                        // parts tab and the operations tab accept a project filter.
                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.PART_COM_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        }
                        else if (this.Form.tsModeChoser.SelectedTab != this.Form.tiParts && this.Form.tsModeChoser.SelectedTab != this.Form.tiOpsApi)
                        {
                            Helper.AlertUnavailableFilter(barcodeType, this.Context.FormMainManager.Form);
                        }
                        else
                        {
                            returnValue = SelectView(this.Form.dbstbProject, barCode.InnerId(), row => row.PART_COM_ID.ToInt32(0) == barCode.InnerId(), false, false);

                        }
                        break;
                    case BarcodeType.Fabjob:
                        // Job codes have no tab check: they either select rows in scan mode or
                        // narrow the job filter.
                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        }
                        else
                        {
                            returnValue = SelectView(this.Form.dbstbFabjob, barCode.InnerId(), row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), false, true);

                        }
                        break;
                    case BarcodeType.Assembly:
                        // Assembly codes follow the same pattern, matching PART_ASS_ID.
                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.PART_ASS_ID.ToInt32(0) == barCode.InnerId(), true, null, false);

                        }
                        else
                        {
                            returnValue = SelectView(this.Form.dbstbAssembly, barCode.InnerId(), row => row.PART_ASS_ID.ToInt32(0) == barCode.InnerId(), false, false);

                        }
                        break;
                    case BarcodeType.Phase:
                        // Phase and job codes only make sense on the parts tab with their filter
                        // visible. Elsewhere the user is told the filter is unavailable, even in
                        // scan mode.
                        if (this.Form.tsModeChoser.SelectedTab != this.Form.tiParts || (!this.Form.dbstbPhase.Visible))
                        {
                            Helper.AlertUnavailableFilter(barcodeType, this.Context.FormMainManager.Form);
                            break;
                        }

                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        }
                        else
                        {
                            returnValue = SelectView(this.Form.dbstbPhase, barCode.InnerId(), row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), false, false);

                        }
                        break;
                    case BarcodeType.Job:
                        // This follows the same rule as the phase case above, gated on the job
                        // filter box instead.
                        if (this.Form.tsModeChoser.SelectedTab != this.Form.tiParts || (!this.Form.dbstbJob.Visible))
                        {
                            Helper.AlertUnavailableFilter(barcodeType, this.Context.FormMainManager.Form);
                            break;
                        }

                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), true, null, false);

                        }
                        else
                        {
                            returnValue = SelectView(this.Form.dbstbJob, barCode.InnerId(), row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), false, false);

                        }
                        break;
                    #region 切套料二维码
                    case BarcodeType.Nesting:
                        // In scan mode, nesting codes select rows on any tab. Otherwise only the
                        // bars tab and the bundle tab accept a nesting filter.
                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.NESTING_NES_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        }
                        else if ((this.Form.tsModeChoser.SelectedTab != this.Form.tiBars && (this.Form.tsModeChoser.SelectedTab != this.Form.tiBundle)))
                        {
                            Helper.AlertUnavailableFilter(barcodeType, this.Context.FormMainManager.Form);
                        }
                        else
                        {
                            Func<View_Feedback_Man_Row, bool> func = row => row.NESTING_NES_ID.ToInt32(0) == barCode.InnerId();
                            // On the bundle tab, a row must also have a non-null PA_STATUS_CODE
                            // equal to 3. For example, a row with the scanned nesting id but a
                            // null status is left out.
                            if(this.Form.tsModeChoser.SelectedTab == this.Form.tiBundle)
                            {
                                func = row => (row.NESTING_NES_ID.ToInt32(0) == barCode.InnerId()) && (!row.IsPA_STATUS_CODENull() && row.PA_STATUS_CODE.ToInt32(0) == 3);
                            }

                            returnValue = SelectView(this.Form.dbstbNesting, barCode.InnerId(), func, false, false);

                        }
                        break;
                    #endregion
                    #region 型材二维码
                    case BarcodeType.Profile:
                        // In scan mode, profile codes select rows on any tab. Otherwise only the
                        // parts tab and the bars tab accept a profile filter.
                        if (this._scanModeData != null)
                        {
                            SelectMatchingRows(row => row.PART_PRF_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        }
                        else if ((this.Form.tsModeChoser.SelectedTab != this.Form.tiParts && (this.Form.tsModeChoser.SelectedTab != this.Form.tiBars)))
                        {
                            Helper.AlertUnavailableFilter(barcodeType, this.Context.FormMainManager.Form);
                        }
                        else
                        {
                            Func<View_Feedback_Man_Row, bool> predicate = row => row.PART_PRF_ID.ToInt32(0) == barCode.InnerId();
                            // On the bars tab, the profile is compared with NESTING_PRF_ID rather
                            // than PART_PRF_ID, and the same status-3 condition as the bundle tab
                            // applies.
                            if (this.Form.tsModeChoser.SelectedTab == this.Form.tiBars)
                            {
                                predicate = row => (row.NESTING_PRF_ID.ToInt32(0) == barCode.InnerId()) && (!row.IsPA_STATUS_CODENull() && row.PA_STATUS_CODE.ToInt32(0) == 3);
                            }
                            returnValue = SelectView(this.Form.dbstbProfile, barCode.InnerId(), predicate, false, false);

                        }
                        break;
                    #endregion
                    #region 子套料二维码
                    case BarcodeType.Suton:
                        // This case has no scan-mode or tab check. It always selects by nesting id
                        // and passes a null view.
                        SelectMatchingRows(row => row.NESTING_NES_ID.ToInt32(0) == barCode.InnerId(), true, null, false);
                        break;
                    #endregion
                    #region 工序类型二维码
                    case BarcodeType.OperationType:
                        operationTypeId = barCode.InnerId();
                        if (this._scanModeData != null)
                        {
                            // The operation type is added to the scanned operations, and the screen is
                            // refreshed only when Insert reports a change, so a duplicate scan
                            // does not refresh.
                            if (this._scanModeData.Insert(operationTypeId))
                            {
                                this.OnDataLoaded();
                            }
                        }

                        // This runs whether or not scan mode is on. Production checks are cleared
                        // as soon as operations exist, even if none of them has the scanned type.
                        if (this._operations?.Count > 0)
                        {
                            this.ClearProductionChecks(true);

                            // Only the first operation with this type is used. The operations tab
                            // is brought forward so that the toggled row is visible before the
                            // checking mode is refreshed.
                            OperationViewModel operationViewModel = this._operations.FirstOrDefault(row => row.Operation.OperationTypeId == operationTypeId);
                            if (operationViewModel != null)
                            {
                                this.Form.tsModeChoser.SelectedTab = this.Form.tiOpsApi;
                                this.Form.dgvOpsApi.BringToFront();
                                operationViewModel.InvertSelection();
                                Helper.EnsureVisible(this.Form.dgvOpsApi, operationViewModel);
                                this.RefreshCheckingMode();
                            }

                        }
                        break;
                    #endregion
                    case BarcodeType.FeedbackBreak:
                        // The break code acts only while the pause button is enabled. It passes
                        // its inner id to CompleteCheckingProductionJob.
                        if (this.Form.btnCheckingRecordPause.Enabled)
                        {
                            this.CompleteCheckingProductionJob(barCode.InnerId());
                        }
                        break;
                    case BarcodeType.MatePhaseCut:
                        // This selects rows in _primaryView by MEF_ID, whatever the tab or mode.
                        SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), true, _primaryView, false);
                        break;
                    case BarcodeType.PartInstance:
                        {
                            // Part instance codes come in two forms. One is two base-36 ids joined
                            // by a comma. The other is five fields joined by exactly four
                            // semicolons.
                            separatorIndex = barCode.InnerValue().IndexOf(',');
                            // The separator must sit after position 0, so the first id is
                            // non-empty. For example, "1A,2B" gives 1*36+10 = 46 and 2*36+11 = 83.
                            if (separatorIndex > 0)
                            {
                                var keydiId = ConversionFunctions.FromBase36(barCode.InnerValue().Left(separatorIndex)).ToInt32();
                                var keyriId = ConversionFunctions.FromBase36(barCode.InnerValue().Substring(separatorIndex + 1)).ToInt32();
                                // A zero or negative id rejects the code outright, before any
                                // lookup.
                                if (keydiId <= 0 || keyriId <= 0)
                                {
                                    return false;
                                }

                                // When the workstation parameter is on, rows are matched on the
                                // two key ids directly. Otherwise the keys are first resolved to
                                // drawing, assembly and piece ids.
                                if (WsParamGetter.IsFeedbackGuidDetail(this.Context.WsId))
                                {
                                    SelectMatchingRows(
                                        row => (row.PART_KEYDI_ID.ToInt32(0) == keydiId && row.PART_KEYRI_ID.ToInt32(0) == keyriId),
                                        true, _primaryView, false);
                                    break;
                                }

                                int dwgId = -1, assId = -1, pceId = -1;
                                // If the lookup finds no part instance, the code is rejected with
                                // false.
                                var hasPartParameters = Drawing_Factory.GetPartInstanceInfo(keydiId, keyriId, out dwgId, out assId, out pceId);
                                if (hasPartParameters)
                                {
                                    SelectMatchingRows(
                                        row => row.PART_DWG_ID.ToInt32(0) == dwgId &&
                                               row.PART_ASS_ID.ToInt32(0) == assId &&
                                               row.PART_PCE_ID.ToInt32(0) == pceId,
                                        true, _primaryView, false);
                                    break;
                                }
                                return false;
                            }

                            // The five fields are keydi;keyri;drawing;assembly;piece. Requiring
                            // exactly four semicolons guarantees that each IndexOf below finds a
                            // following separator.
                            separatorIndex = barCode.InnerValue().IndexOf(';');
                            if (separatorIndex >= 0 && barCode.InnerValue().Count(ch => ch == ';') == 4)
                            {
                                var keydiId = ConversionFunctions.FromBase36(barCode.InnerValue().Left(separatorIndex)).ToInt32();

                                // Each field runs from just after the previous separator up to the
                                // next one, and separatorIndex then moves forward to that
                                // separator.
                                var pos = barCode.InnerValue().IndexOf(';', separatorIndex + 1);
                                var keyriId = ConversionFunctions.FromBase36(barCode.InnerValue().Substring(separatorIndex + 1, pos - separatorIndex - 1)).ToInt32();
                                separatorIndex = pos;

                                pos = barCode.InnerValue().IndexOf(';', separatorIndex + 1);
                                var drawingText = barCode.InnerValue().Substring(separatorIndex + 1, pos - separatorIndex - 1);
                                var dwgId = -1;
                                // An empty drawing field leaves dwgId at -1, so the full drawing,
                                // assembly and piece match below is skipped. For example,
                                // "1;2;;5;9" falls through to the assembly and piece match.
                                if (drawingText != null && drawingText.Length > 0)
                                {
                                    dwgId = ConversionFunctions.FromBase36(drawingText.ToString()).ToInt32();
                                }
                                separatorIndex = pos;

                                pos = barCode.InnerValue().IndexOf(';', separatorIndex + 1);
                                var assemblyText = barCode.InnerValue().Substring(separatorIndex + 1, pos - separatorIndex - 1);
                                var assId = -1;
                                if (assemblyText != null && assemblyText.Length > 0)
                                {
                                    assId = ConversionFunctions.FromBase36(assemblyText.ToString()).ToInt32();
                                }
                                separatorIndex = pos;

                                // The piece id is everything after the last semicolon.
                                var pceId = ConversionFunctions.FromBase36(barCode.InnerValue().Substring(separatorIndex + 1)).ToInt32();

                                // Matches are tried from most to least specific: the key ids when
                                // the parameter is on, then drawing, assembly and piece, then
                                // assembly and piece, then piece alone.
                                if (WsParamGetter.IsFeedbackGuidDetail(this.Context.WsId) && keydiId > 0 && keyriId > 0)
                                {
                                    SelectMatchingRows(
                                        row => (row.PART_KEYDI_ID.ToInt32(0) == keydiId && row.PART_KEYRI_ID.ToInt32(0) == keyriId),
                                        true, _primaryView, false);
                                }
                                else if (dwgId > 0 && assId > 0 && pceId > 0)
                                {
                                    SelectMatchingRows(
                                        row => row.PART_DWG_ID.ToInt32(0) == dwgId &&
                                               row.PART_ASS_ID.ToInt32(0) == assId &&
                                               row.PART_PCE_ID.ToInt32(0) == pceId,
                                        true, _primaryView, false);
                                }
                                else if (assId > 0 && pceId > 0)
                                {
                                    SelectMatchingRows(
                                        row => row.PART_ASS_ID.ToInt32(0) == assId &&
                                               row.PART_PCE_ID.ToInt32(0) == pceId,
                                        true, _primaryView, false);
                                }
                                else if (pceId > 0)
                                {
                                    // The piece-only match is the one call here whose last
                                    // argument is true.
                                    SelectMatchingRows(
                                        row => row.PART_PCE_ID.ToInt32(0) == pceId,
                                        true, _primaryView, true);
                                }
                                else
                                {
                                    // No usable id was found, so the code is rejected.
                                    return false;
                                }
                            }
                            else
                            {
                                // The value has no comma after its first character and does not
                                // have exactly four semicolons, so it fits neither form.
                                return false;
                            }
                            break;
                        }
                    case BarcodeType.MatePhaseJobPartInstanceRevert:
                        SelectMatchingRows(row => row.MEF_ID.ToInt32(0) == barCode.InnerId(), true, _primaryView, false);
                        break;
                    case BarcodeType.LabelSize:
                        // Label size and tube size codes both select rows in _secondaryView by
                        // piece id.
                        SelectMatchingRows(row => row.PART_PCE_ID.ToInt32(0) == barCode.InnerId(), true, _secondaryView, false);
                        break;
                    case BarcodeType.TubeSizeResponse:
                        SelectMatchingRows(row => row.PART_PCE_ID.ToInt32(0) == barCode.InnerId(), true, _secondaryView, false);
                        break;
                    case BarcodeType.TubeNestingListing:
                        // This selects rows in _primaryView by nesting id.
                        SelectMatchingRows(row => row.NESTING_NES_ID.ToInt32(0) == barCode.InnerId(), true, _primaryView, false);
                        break;
                    case BarcodeType.FlowPrint:
                        // The code acts only when _inputOption is positive and the code contains
                        // both marker strings. Otherwise it falls through to the alert below.
                        if ((int)_inputOption > 0 && barCode.Contains(dv.ceo(1643)) && barCode.Contains(dv.ceo(1647)))
                        {
                            List<View_Feedback_Man_Row> rows = null;
                            // Rows are collected only on the bars tab: unlocked editor rows with
                            // INPUT_QTY above zero. A missing editor throws, and the catch below
                            // shows the exception.
                            if (this.Form.tsModeChoser.SelectedTab == this.Form.tiBars)
                            {
                                var view = this.GetEditor();
                                if (view == null)
                                {
                                    throw new InvalidOperationException(dv.ceo(1619));
                                }
                                rows = view.OfType<View_Feedback_Man_Row>()
                                    .Where(vfmRow => !vfmRow.MEF_LCK.ToBoolean() && vfmRow.INPUT_QTY.ToInt32() > 0)
                                    .ToList();
                            }

                            // On any other tab rows stays null, so the user gets the no-nesting
                            // alert and nothing is written.
                            if (rows == null || rows.Count == 0)
                            {
                                Helper.AlertNoNestingSelected(this.Context.FormMainManager.Form);
                                break;
                            }

                            // The check is made once per scan, not per row. Companies with a stock
                            // info interface receive the value in INPUT_CST_CHK instead of
                            // INPUT_CST.
                            var hasStockInfoInterface = StockInterfaceHelper.HasStockInfoInterface(this.Context.CpyId);
                            foreach (var row in rows)
                            {
                                if (hasStockInfoInterface)
                                {
                                    row.INPUT_CST_CHK = barCode.InnerCastValue();
                                }
                                else
                                {
                                    row.INPUT_CST = barCode.InnerCastValue();
                                }
                            }
                            break;
                        }

                        // This alert is reached when the input option or a marker string is
                        // missing.
                        Helper.AlertUnavailableItem(barcodeType, this.Context.FormMainManager.Form);
                        break;
                    case BarcodeType.TubeNestingTransferStation:
                        // WorkCenterChange receives the whole raw code, not an extracted id.
                        WorkCenterChange(barCode);
                        break;
                    case BarcodeType.Operator:
                        // This selects the employee whose item Tag text equals the code's inner
                        // value. The inner break leaves only the loop. If the combo is hidden or
                        // nothing matches, the selection is unchanged.
                        if (this.Form.cbEmployee.Visible)
                        {
                            foreach (ComboItem item in this.Form.cbEmployee.Items)
                            {
                                if (item.Tag.ToString() == barCode.InnerValue())
                                {
                                    this.Form.cbEmployee.SelectedItem = item;
                                    break;
                                }

                            }
                        }

                        break;
                    case BarcodeType.WorkCenterDefault:
                        // The default work center code passes a fixed string rather than anything
                        // read from the scan.
                        WorkCenterChange(dv.ceo(1607));
                        break;
                    case BarcodeType.NestBar:
                    case BarcodeType.NestingBarLabel:
                        // These codes are exactly 10 characters long. Characters 2 to 6 hold the
                        // nesting number and characters 7 to 9 hold the bar number.
                        if (barCode.Length != 10)
                        {
                            return false;
                        }

                        // The round trip through an integer drops leading zeros so that the values
                        // compare with the trimmed columns. For example, "00123" becomes "123" and
                        // "004" becomes "4".
                        nesbon = barCode.Substring(2, 5).ToInt32().ToString();
                        barNo = barCode.Substring(7, 3).ToInt32().ToString();
                        // When the bar number equals the fixed value, every bar of the nesting is
                        // selected, not just one.
                        if (barNo != dv.ceo(1585))
                        {
                            SelectMatchingRows(row => row.NESTING_NES_BON.ToTrim() == nesbon && row.NESTING_BAR_IDT.ToTrim() == barNo, true, _secondaryView, false);
                        }
                        else
                        {
                            SelectMatchingRows(row => row.NESTING_NES_BON.ToTrim() == nesbon, true, _secondaryView, false);
                        }
                        break;
                    case BarcodeType.ProjectPart:
                        // The code is exactly 34 characters long. The project name is read from 15
                        // characters starting at index 2, the piece name from 15 characters
                        // starting at index 17, and both are trimmed.
                        if (barCode.Length != 34)
                        {
                            return false;
                        }

                        _projects = barCode.Substring(2, 15).Trim();
                        part = barCode.Substring(17, 15).Trim();
                        SelectMatchingRows(row => row.PART_COM_NAM.ToTrim() == _projects && row.PART_PCE_NAM.ToTrim() == part, true, _primaryView, false);
                        break;
                    case BarcodeType.DrawingAssembly:
                        // The first base-36 id is the drawing and the last is the assembly. Both
                        // must be positive, or the code is rejected.
                        innerDwgId = barCode.ParseFirstBase36Id();
                        innerAssId = barCode.ParseLastBase36Id();
                        if (innerDwgId > 0 && innerAssId > 0)
                        {
                            SelectMatchingRows(row => row.PART_DWG_ID.ToInt32(0) == innerDwgId && row.PART_ASS_ID.ToInt32(0) == innerAssId, true, _primaryView, false);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case BarcodeType.StockMovement:
                        // The parsed pair is a movement id and a tracking number. The API caller
                        // is created once with the default role and reused on later scans.
                        var stockMovementInfo = barCode.ParseStockMovementInfos();
                        if (_stockApiCaller == null)
                        {
                            _stockApiCaller = new BackendApiCallerStockMgr(this.Context, default(ContributorRole));
                        }

                        var stockMovementArgs = new StockMovementBarcodeArgsDto
                        {
                            StockMovementId = stockMovementInfo.Item1,
                            TrackingNumber = stockMovementInfo.Item2,
                            ExpandMode = default(TrackingExpandMode)
                        };
                        var stockMovementBarcodeInfo = _stockApiCaller.GetStockMovementBarcodeInfos(stockMovementArgs);
                        // When the API returns nothing, the scan is silently accepted. Otherwise
                        // BarcodeBar receives the tracking number, length, width and location id,
                        // with 0 when there is no location.
                        if (stockMovementBarcodeInfo != null)
                        {
                            (string, double, double, int) stockDimensions = (
                                stockMovementInfo.Item2,
                                stockMovementBarcodeInfo.Length,
                                stockMovementBarcodeInfo.Width,
                                stockMovementBarcodeInfo.Location?.Id ?? 0);
                            BarcodeBar(barcodeType, stockDimensions);
                        }
                        break;
                    case BarcodeType.TrackingId:
                        var trackingInfo = barCode.ParseTrackingIdInfos();
                        // Item1 is the tracking id and must be positive. The name comes from the
                        // tracking row, while length, width and location come from the code
                        // itself.
                        if (trackingInfo.Item1 > 0)
                        {
                            var trackingRow = Tracking_Factory.GetById(trackingInfo.Item1, null).GetFirst();
                            if (trackingRow != null)
                            {
                                (string, double, double, int) trackingDimensions = (
                                    trackingRow.TRK_NAM.ToString(),
                                    trackingInfo.Item2,
                                    trackingInfo.Item3,
                                    trackingInfo.Item4);
                                // The tuple has the same shape as in the stock movement case, so
                                // BarcodeBar handles both sources.
                                BarcodeBar(barcodeType, trackingDimensions);
                            }
                        }
                        break;

                    default:
                        // Unrecognised barcode types are reported as not handled.
                        return false;
                }
            }
            catch (Exception exc)
            {
                // After an exception the method still returns the result set before the throw,
                // which can be true.
                MessageBox.Show(exc);
            }

            return returnValue;
        }
    }
}
