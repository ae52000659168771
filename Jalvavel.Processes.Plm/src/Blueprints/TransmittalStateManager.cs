/*
 * Loads a transmittal with its actions, the company's action templates, the blueprints in the
 * transmittal and every blueprint status, then applies reviewer outcomes to them. ApplyChanges
 * matches each input to an action and checks the blueprint revision. It then moves the blueprint
 * status to the template's OK or KO target, records the action status and comment, and derives one
 * overall transmittal status. The action, blueprint and transmittal tables share one SP_Database,
 * so a single Save at the end persists every edit. Progress and log events report along the way.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.BlueprintStatus;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalAction;
using NormeLin.Plm.TransmittalActionTemplate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Blueprints
{
    internal class TransmittalStateManager
    {
        Transmittal_Table table;
        Transmittal_Row row;
        TransmittalAction_Table actionTable;
        TransmittalActionTemplate_Table templateTable;
        IEnumerable<ActionTemplate> templates;
        Blueprint_Table blueprintTable;
        BlueprintStatus_Table blueprintStatusTable;
        SP_Database database;
        ApplicationProcess process;
        int ttlId = -1;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LogEventHandler Log;
        internal TransmittalStateManager(int ttlId, ApplicationProcess process = null, Transmittal_Table transmittalTable = null)
        {
            this.process = process;
            this.ttlId = ttlId;

            // sometime we have select the row outside the process 
            // because the current transmittal will be This is the exceptiojn !!

            if (transmittalTable != null && (row = transmittalTable.FindPrimaryKey(ttlId)) != null)
                table = transmittalTable;
            else
            {
                // When no table is passed, or the passed table lacks this id, the transmittal is
                // reloaded by id and its first row is used.
                table = Transmittal_Factory.GetById(ttlId);
                row = table.GetFirst();
            }

            actionTable = row.GetTransmittalActionTable();
            database = new SP_Database();
            // This must run after row is set, because the templates are chosen by the
            // transmittal's CPY_ID.
            LoadCompanyData();
            blueprintTable = Blueprint_Factory.GetInTransmittal(ttlId);
            blueprintStatusTable = BlueprintStatus_Factory.GetAll();
            // Only these three tables are saved; the template and status tables are read-only
            // lookups.
            database.Add(actionTable);
            database.Add(blueprintTable);
            database.Add(table);
        }

        void LoadCompanyData()
        {
            var cpyId = row.CPY_ID.ToInt32();
            templateTable = TransmittalActionTemplate_Factory.GetByCpyId(cpyId);
            // Missing status ids become -1, which later checks with >= 0 treat as "no
            // precondition" or "no target". ToList runs the projection once, so repeated lookups
            // do not rebuild the templates.
            templates = templateTable.Select(tr => new ActionTemplate(tr.TAT_ID.ToInt32(), tr.BST_ID_FROM.ToInt32(-1), tr.BST_ID_OK.ToInt32(-1), tr.BST_ID_KO.ToInt32(-1), tr.TAT_NAM.ToString())).ToList();
        }

        protected void OnProgressChanged(int percent = -1, string statusText = "", object userState = null)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(percent, statusText, userState));
        }

        protected void OnLog(LogEventType type, string message = "", string value = "")
        {
            // The core log is always written, even when nothing subscribes to Log.
            Core.Base.Log.WriteLog(type, message, "", value);
            if (Log != null)
            {

                Log(this, new LogEventArgs(type, message, value));
            }
        }

        internal void ApplyChanges(IEnumerable<ActionInput> actionInputs, string respComt = null)
        {
            if (actionInputs == null)
                throw new ArgumentNullException(nameof(actionInputs));
            int count = actionInputs.Count();
            // This spreads 80 points over the inputs, after a 10-point start. For 4 inputs perc is
            // 20, giving 30, 50, 70 and 90, then 100 after saving. For 3 inputs integer division
            // gives 26, so 36, 62 and 88. Skipped inputs do not advance i.
            int perc = count > 0 ? 80 / count : 0;
            int i = 1;
            TransmittalStatus? status = null;
            foreach (var actionInput in actionInputs)
            {
                // An input with no matching action is skipped without a log entry.
                var action = actionTable.Where(tr => tr.TAC_ID.ToInt32(-1) == actionInput.TacId).FirstOrDefault();
                if (action == null)
                    continue;
                var tatId = action.TAT_ID.ToInt32();
                var bprId = action.BPR_ID.ToInt32();
                var bprRev = action.BPR_REV.ToInt32(-1);
                var bpr = blueprintTable.Where(br => br.BPR_ID.ToInt32() == bprId).FirstOrDefault();
                if (bpr == null)
                    continue;
                // An action recorded against another revision than the blueprint's current one is
                // skipped with a warning.
                if (bpr.BPR_REV.ToInt32() != bprRev) {
                    OnLog(LogEventType.Warning, Core.Base.Traduction.TradWord("Skipped transmittal action") + $" for blueprint {bpr.BPR_NAM} rev {bprRev}. The transmittal action refers another revision");
                    continue;
                }
                var tat = templates.Where(t => t.TatId == tatId).FirstOrDefault();
                // Throwing here stops before Save, so edits made to earlier inputs are not
                // persisted.
                if (tat == null)
                    throw new ArgumentException($"Error TAT_ID {tatId} for TAC_ID {actionInput.TacId}");
                var currentbstId = bpr.BST_ID.ToInt32();
                // A mismatch only logs a warning, and the status update still goes ahead. Here
                // from is the template's expected status and to is the blueprint's current one.
                if (tat.From >= 0 && tat.From != currentbstId)
                {
                    var from = blueprintStatusTable.Where(r => r.BST_ID.ToInt32() == tat.From)
                        .Select(r => r.BST_NAM.ToString()).FirstOrDefault();
                    var to = blueprintStatusTable.Where(r => r.BST_ID.ToInt32() == currentbstId)
                        .Select(r => r.BST_NAM.ToString()).FirstOrDefault();
                    OnLog(LogEventType.Warning, Core.Base.Traduction.TradWord("Update without initial status consistence") + $": {from} -> {to}");
                }

                TransmittalStatus? actionStatus = null;
                // An outcome other than OK or KO leaves actionStatus null, so no status changes,
                // but the response comment below is still overwritten.
                switch (actionInput.Outcome)
                {
                    case ActionOutcome.OK:
                        actionStatus = TransmittalStatus.ReturnedOk;
                        if (tat.Ok >= 0) // there is a target status defined for ok
                        {
                            OnLog(LogEventType.Message, $"Setting blueprint {bpr.BPR_NAM} rev {bprRev} to status {tat.Name}");
                            bpr.BST_ID = tat.Ok;
                        }
                        break;
                    case ActionOutcome.KO:
                        actionStatus = TransmittalStatus.ReturnedKo;
                        OnLog(LogEventType.Message, $"Setting blueprint {bpr.BPR_NAM} rev {bprRev} to status {tat.Name}");
                        if (tat.Ko >= 0)
                            bpr.BST_ID = tat.Ko;
                        break;
                }
                if (actionStatus != null)
                {
                    action.TAC_STA = (int)actionStatus;
                    // The first recorded status seeds the overall result, and any later KO
                    // replaces an OK. For example, OK, KO, OK ends as ReturnedKo, and once KO the
                    // result stays KO.
                    if (status == null) // first iteration
                        status = action.TAC_STA.ToEnumType<TransmittalStatus?>();
                    if (status != null && status == TransmittalStatus.ReturnedOk && actionStatus == TransmittalStatus.ReturnedKo)
                        status = TransmittalStatus.ReturnedKo;
                }
                action.TAC_RESP_CMT = actionInput.OutcomeComment;
                OnProgressChanged(10 + perc * i);
                i++;
            }

            // If no input produced an outcome, the transmittal row is left as it is, but Save
            // still persists any action comments.
            if (status != null)
            {
                row.TTL_STA = (int)status;
                row.TTL_RESP_DATE = DateTime.Now;
                // A blank response comment keeps the existing transmittal comment.
                if (!string.IsNullOrWhiteSpace(respComt))
                    row.TTL_RESP_CMT = respComt;
            }

            database.Save();
            OnProgressChanged(100);
        }
    }
}
