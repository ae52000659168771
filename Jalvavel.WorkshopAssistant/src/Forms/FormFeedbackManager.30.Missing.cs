using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using ElnoRa.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using NormeLin;
using NormeLin.Plm.Feedback.View_Feedback_Man;

using Jalvavel.Forms.Metro;

using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members of the feedback screen's manager that its pieces of another naming (the validation, the previews, the
    /// filters, the grid handlers, the screen's showing) use and that no piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        /// <summary>
        /// True when the feedback comes from a stocking detail label, whose castings the save regroups
        /// (UpdateCastingDycem); no piece of this version sets it, so the save takes the automatic tracking update.
        /// </summary>
        private bool isFromStockingDetailLabel;

        /// <summary>
        /// The rows that the save takes: the changed rows with an input quantity.
        /// </summary>
        private IEnumerable<View_Feedback_Man_Row> RecoverRowsToSave()
        {
            return _feedbackView.Where(row => row.Feedbacking);
        }

        /// <summary>
        /// The confirmation that the save asks: its message, whether it is an automated feedback (the message and
        /// title are then keys that the confirmation translates) and whether a plain confirmation is enough (false
        /// asks for a scan, in scan mode).
        /// </summary>
        private Tuple<string, bool, bool> UpdateConfirmMessage()
        {
            bool isAutomatedFeedback = _feedbackView != null && _feedbackView.CncFeedbackAuto;
            string message = isAutomatedFeedback ? "SAVE_QUESTION" : Traduction.TradWord("SAVE_QUESTION");
            return new Tuple<string, bool, bool>(message, isAutomatedFeedback, _scanModeData == null);
        }

        /// <summary>
        /// True when the current list holds rows checked by several employees together, whose production the save
        /// divides between them.
        /// </summary>
        private bool GroupEmployeeForOperations()
        {
            return GetEditor().HasCheckingMultiUser();
        }

        private void UpdateCastingDycem(List<View_Feedback_Man_Row> rows)
        {
            throw new NotImplementedException("FormFeedbackManager.UpdateCastingDycem: the casting regrouping of a stocking label's feedback is in no piece of this version");
        }

        private void UpdateFromCalculationCnc(List<View_Feedback_Man_Row> rows, int empId)
        {
            throw new NotImplementedException("FormFeedbackManager.UpdateFromCalculationCnc: the tracking update of partial productions on a CNC workstation is in no piece of this version");
        }

        private void UpdateFromCalculationStd(List<View_Feedback_Man_Row> rows, int empId)
        {
            throw new NotImplementedException("FormFeedbackManager.UpdateFromCalculationStd: the tracking update of partial productions is in no piece of this version");
        }

        private void UpdateActualConso()
        {
            throw new NotImplementedException("FormFeedbackManager.UpdateActualConso: the update of the actual consumption after a feedback is in no piece of this version");
        }

        /// <summary>
        /// Set until the first toggle of a preview has sized both previews to half of their host (SwitchPreview2D,
        /// SwitchPreview3D).
        /// </summary>
        private bool flag_2SYBETRO = true;

        /// <summary>
        /// The panel that holds the previews: the panel of the selected tab (pnlParts holds the part preview, pnlBars
        /// the bar preview); null while no tab is selected.
        /// </summary>
        private Control GetPreviewHost()
        {
            return Form.tsModeChoser.SelectedTab?.AttachedControl;
        }

        /// <summary>
        /// Lays the screen out again after panels were shown or hidden (previews, scan mode), as the tool bar is after
        /// its visibility changes.
        /// </summary>
        private void ResizeControl()
        {
            Form.PerformLayout();
            Form.Refresh();
        }

        /// <summary>
        /// Drops a pending scan: the text read so far and the decoding state, as Escape does while a code is decoded.
        /// </summary>
        private void ClearScanInput()
        {
            _currentText = null;
            Form.DecodingBarCode = false;
        }

        private void Checking2D(View_Feedback_Man_Row row)
        {
            throw new NotImplementedException("FormFeedbackManager.Checking2D: the 2D check of a part is in no piece of this version");
        }

        private void ApplyTotalPrevious()
        {
            throw new NotImplementedException("FormFeedbackManager.ApplyTotalPrevious: the continuous feedback's workstation setting (total previous) is in no piece of this version");
        }

        private void ApplyPartialPrevious()
        {
            throw new NotImplementedException("FormFeedbackManager.ApplyPartialPrevious: the continuous feedback's workstation setting (partial previous) is in no piece of this version");
        }

        /// <summary>
        /// The names of the phases of a nesting bar's parts (the phases and jobs loaded for the bars), joined.
        /// </summary>
        private string GetBarValue(View_Feedback_Man_Row row)
        {
            return JoinBarPhaseValues(row, phase => phase.FAS_NAM);
        }

        /// <summary>
        /// The names of the jobs of a nesting bar's parts (the phases and jobs loaded for the bars), joined.
        /// </summary>
        private string GetBarValueJob(View_Feedback_Man_Row row)
        {
            return JoinBarPhaseValues(row, phase => phase.JOB_NAM);
        }

        private string JoinBarPhaseValues(View_Feedback_Man_Row row, Func<NormeLin.Plm.Phase.Phase_Row, object> value)
        {
            if (_phases == null)
            {
                return string.Empty;
            }

            return string.Join(", ", _phases
                .Where(phase => phase.BAR_ID.ToInt32(0) == row.NestingBarId)
                .Select(phase => value(phase).ToStringValue())
                .Where(name => !string.IsNullOrWhiteSpace(name))
                .Distinct());
        }

        /// <summary>
        /// Shows the storage and location boxes, whose filters AddFilters reads on the bars and bundles tabs, on
        /// those tabs only.
        /// </summary>
        private void ViewStorageLocations()
        {
            ProductionEntityType type = GetType();
            bool visible = type == ProductionEntityType.Nesting || type == ProductionEntityType.Bundle;
            Form.tbStorage.Visible = visible;
            Form.tbLocation.Visible = visible;
        }

        /// <summary>
        /// Offers in a filter box only the values of the rows that the other filters leave (GetRowsFilteredByOtherBoxes), by the id column
        /// of the feedback view, as SetFabjobSearchCommand to SetProfileSearchCommand do for the first six boxes.
        /// </summary>
        private void SetSearchCommand(DBSearchTextBox searchBox, string columnName, Func<List<int>, DbCommand> command)
        {
            searchBox.ModeRequete = true;
            if (_searchBoxes != null)
            {
                DataRow[] rows = GetRowsFilteredByOtherBoxes(searchBox);
                if (rows != null)
                {
                    HashSet<int> ids = new HashSet<int>();
                    foreach (DataRow row in rows)
                        ids.Add(row[columnName].ToInt32(0));
                    searchBox.Command = command(ids.ToList());
                }
            }
            searchBox.Requete = string.Empty;
        }

        /// <summary>
        /// The thickness box (it shares the profile search table): the profiles of the rows left.
        /// </summary>
        private void RunCommand7()
        {
            SetSearchCommand(Form.dbstbThickness, "PRO_ID", ids => NormeLin.Base.Profile.Profile_Factory.GetCommandForIdList(ids));
        }

        /// <summary>
        /// The nesting box: the nestings of the rows left.
        /// </summary>
        private void RunCommand8()
        {
            SetSearchCommand(Form.dbstbNesting, "NES_ID", NormeLin.Plm.Nesting.Nesting_Factory.GetCommandForIdList);
        }

        private void RunCommand9()
        {
            throw new NotImplementedException("FormFeedbackManager.RunCommand9: the candidates of the bar type box are in no piece of this version");
        }

        /// <summary>
        /// The phase box: the phases of the rows left.
        /// </summary>
        private void RunCommand10()
        {
            SetSearchCommand(Form.dbstbPhase, "FAS_ID", NormeLin.Plm.Phase.Phase_Factory.GetCommandForIdList);
        }

        /// <summary>
        /// The job box: the jobs of the rows left.
        /// </summary>
        private void RunCommand11()
        {
            SetSearchCommand(Form.dbstbJob, "JOB_ID", NormeLin.Plm.Job.Job_Factory.GetCommandForIdList);
        }

        /// <summary>
        /// Asks the workstation to switch to on the workstation selection screen (the one the assistant opens with)
        /// and switches to it; a cancel or the current workstation changes nothing.
        /// </summary>
        private void SelectWorkstation()
        {
            using var manager = new FormSelectWorkstationManager(Context) { CloseOnSelected = true };
            manager.Load();
            if (manager.ShowModal(eSlideSide.Bottom) == DialogResult.OK && manager.SelectedWorkstation != null && manager.SelectedWorkstation.Id != Context.WsId)
            {
                OnWorkstationChanging(manager.SelectedWorkstation);
            }
        }

        private void SwitchToVenusMode()
        {
            throw new NotImplementedException("FormFeedbackManager.SwitchToVenusMode: the switch back from the operations tab is in no piece of this version");
        }

        private void LogoutTimerManager()
        {
            throw new NotImplementedException("FormFeedbackManager.LogoutTimerManager: no logout timer is in any piece of this version");
        }

        /// <summary>
        /// True in scan mode, whose rows keep the state of an earlier check (Aborted, Checked, Fetched) that the
        /// screen resumes when it is shown.
        /// </summary>
        private bool CanRestoreFeedback()
        {
            return _scanModeData != null;
        }

        private void ManageImport()
        {
            throw new NotImplementedException("FormFeedbackManager.ManageImport: the import that scan mode starts when nothing is to be resumed is in no piece of this version");
        }
    }
}
