/*
 * Opens machine-resource editors for 2D and 3D cutting machines, switches the cutting-condition
 * user, sequences nestings and stores user fields on a created nesting, all by driving the remote
 * CAM application through RemoteControlLink. Each remote method follows the same path: a request
 * call returns a remote-control id and an error list, and RunProcessAndWait then blocks on that
 * id. The result is read from shared state keyed by that id: ChangeUser checks pendingRequests
 * after a timeout, and the sequencing loops take each answer out of nestingResponses.
 * FilterAndSortStockPlates is a static helper that uses none of this state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;
using Wpm.Implement.ComponentEditor;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;


namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// クラス：SolrozoCam UI操作
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Edits a 2D cutting machine resource in the remote UI and returns the outcome of
        /// RunProcessAndWait, or false when the machine cannot be resolved.
        /// </summary>
        private bool EditCuttingMachineResource(SolrozoCamCuttingMachine cutMachine, RscEditorTypeAction rscEditorType)
        {
            Log.WriteLog(LogEventType.Info, string.Format("cutMachine={0}, rscEditorType={1}", cutMachine, rscEditorType));

            // The machine is re-read through the manager by Id, so the edit uses the stored entity
            // rather than the passed object. An Id of -1 on that entity ends the edit with false
            // before any remote request is sent.
            var machine = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(cutMachine.Id)).MachineEntity;

            if (machine.Id == -1)
            {
                return false;
            }
            IRemoteControlId remoteControlId = null;
            IErrorMessageList errorMessage = null;
            string method;
            // Only PartSizeEditor calls EditResource and passes the method name "EditResource" on
            // to RunProcessAndWait. Every other editor type calls EditResourceParameter and passes
            // a null method name.
            if (rscEditorType == RscEditorTypeAction.PartSizeEditor)
            {
                method = "EditResource";
                remoteControlId = this.RemoteControlLink.EditResource(machine, ref errorMessage);
            }
            else
            {
                method = null;
                remoteControlId = this.RemoteControlLink.EditResourceParameter(machine, ref errorMessage);
            }

            Log.WriteLog(LogEventType.Info, string.Format("remoteControlId={0}", remoteControlId));

            bool result = true;
            // The error list filled by the request is handed to RunProcessAndWait together with
            // the id. The wait argument is 0 here, while ChangeUser passes an explicit millisecond
            // count.
            result = RunProcessAndWait(remoteControlId, errorMessage, 0, method);

            Log.WriteLog(LogEventType.Info, string.Format("EditApplication.ExecuteEdit remoteControlId. result={0}", result));

            return result;
        }


        /// <summary>
        /// 切断装置をUIで編集する。
        /// </summary>
        /// <param name="cutMachine"></param>
        /// <param name="rscEditorType"></param>
        /// <returns></returns>
        private bool Edit3DCuttingMachineResource(SolrozoCamCuttingMachine cutMachine, RscEditorTypeAction rscEditorType)
        {
            Log.WriteLog(LogEventType.Info, string.Format("cutMachine={0}, rscEditorType={1}", cutMachine, rscEditorType));

            // Same lookup and -1 check as the 2D edit, but through the 3D machine manager.
            var machine = SolrozoCamHelper.ToCutMachine(new SolrozoCam3DCuttingMachineManager(solrozoCamContext).GetCut3DMachine(cutMachine.Id)).MachineEntity;

            if (machine.Id == -1)
            {
                return false;
            }
            IRemoteControlId remoteControlId = null;
            IErrorMessageList errorMessage;
            string method;
            // ReonModelCutter opens the 3D parameter editor and passes its method name on.
            // TubeCutAssistant opens the 3D info editor. Default and any other value fall through
            // to the plain 3D resource editor, so an unexpected enum value still opens an editor.
            switch (rscEditorType)
            {
                case RscEditorTypeAction.ReonModelCutter:
                    method = "EditResource3DParameters";
                    remoteControlId = this.RemoteControlLink.EditResource3DParameters(machine, out errorMessage);
                    break;
                case RscEditorTypeAction.TubeCutAssistant:
                    method = null;
                    remoteControlId = this.RemoteControlLink.EditResource3DInfo(machine, out errorMessage);
                    break;
                case RscEditorTypeAction.Default:
                default:
                    method = null;
                    remoteControlId = this.RemoteControlLink.EditResource3D(machine, out errorMessage);
                    break;
            }

            Log.WriteLog(LogEventType.Info, string.Format("remoteControlId={0}", remoteControlId));

            bool result = true;
            result = RunProcessAndWait(remoteControlId, errorMessage, 0, method);
            Log.WriteLog(LogEventType.Info, string.Format("EditApplication.ExecuteEdit3D remoteControlId. result={0}", result));

            return result;
        }

        /// <summary>
        /// ネスティングにユーザー固有項目を設定する。
        /// </summary>
        /// <param name="solrozoCamNestings">作成されたネスティングの応答</param>
        /// <param name="valueType">設定する値の種類</param>
        /// <returns></returns>
        private bool SaveNestingTubeFields(Solrozo.Base.Model.NestingTubeEditResponse solrozoCamNestings, string valueType)
        {
            // Only the first created nesting id is used, and First throws
            // InvalidOperationException if CreatedNestingIdList is empty.
            IEntity nestingEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(solrozoCamNestings.CreatedNestingIdList.First(), EntityKeys.NESTING_ENTITY);
            if (nestingEntity != null)
            {
                string keyvalue = valueType;
                // The part before the first dot becomes the short name, for example "abc.def"
                // gives "abc". With no dot, point is set to the length, so the whole string is
                // used.
                int point = keyvalue.IndexOf('.');
                if (point == -1)
                {
                    point = keyvalue.Length;

                }
                string ValueName = keyvalue.Substring(0, point);
                // The short name goes into the NECESSARY_COUNT column and the full string into
                // "value_type". Save persists both together.
                nestingEntity.SetFieldValue(ColumnKeys.NECESSARY_COUNT, ValueName);
                nestingEntity.SetFieldValue("value_type", keyvalue);
                nestingEntity.Save();
            }

            // True is returned even when no nesting entity was found and nothing was written.
            return true;
        }


        /// <summary>
        /// 切断条件のユーザーの切り替える。
        /// UI無し。
        /// </summary>
        /// <returns></returns>
        public bool ChangeUser()
        {
            bool result = false;
            IErrorMessageList errorMessage;
            // The user id is cast to int for the remote call, so the call fails when the id is
            // outside the int range.
            var remoteControlId = this.RemoteControlLink.ChangeUser((int)this.solrozoCamUser.Id, out errorMessage);

            Log.WriteLog(LogEventType.Info, string.Format("remoteControlId={0}", remoteControlId));

            // Any returned error joins all messages with line breaks, logs and raises them, and
            // leaves result false so no wait is attempted.
            if (errorMessage != null && errorMessage.Count > 0)
            {
                string errorResult = string.Join(Environment.NewLine, errorMessage.Select(item => item.Message));
                Log.WriteLog(LogEventType.Error, errorResult);
                this.RaiseSolrozoCAMError(errorResult);
            }
            else
            {
                result = true;
            }
            if (result)
            {
                // The first wait is 30000 ms, which the timeout message shows as 30 seconds after
                // dividing by 1000.
                int milliSec = 30000;
                result = RunProcessAndWait(remoteControlId, errorMessage, milliSec, null);
                if (!result)
                {
                    string message = string.Format("ユーザの切り替えがタイムアウトしました。{0}秒待ってもAlmaCamからの応答が無いため強制的に終了します。", milliSec / 1000)
                        + Environment.NewLine + "再度実行して下さい。";
                    this.RaiseSolrozoCAMError(message);
                    //応答待ちの要求が残っていれば5分でリトライ
                    IRemoteControlId task;
                    // After a timeout, the wait is repeated only if the request is still in
                    // pendingRequests. The second wait uses 300000 ms (5 minutes), and if that
                    // also fails a second message with manual instructions is raised.
                    if (pendingRequests.TryGetValue(remoteControlId, out task))
                    {
                        milliSec = 300000;
                        result = RunProcessAndWait(remoteControlId, errorMessage, milliSec, null);
                        if (!result)
                        {
                            message = "表示中のダイアログを閉じて再度実行して下さい。" + Environment.NewLine +
                            "ダイアログ閉じた後でも実行を継続する場合は、systemフォルダのcommoninfo.ini文件を開き、[user_mode]の下にある「do_change_user=true」を右クリックすることでユーザ切り替え失敗を無視します。" + Environment.NewLine +
                            "MacroHostが表示している場合は、手順②を実施する必要がありません。";
                            this.RaiseSolrozoCAMError(message);
                        }
                    }
                }
                if (result)
                {
                    Log.WriteLog(LogEventType.Info, string.Format("UserInformation.ChangeUser remoteControlId. result={0}", result));
                }
            }
            // True only when the request had no errors and one of the waits succeeded.
            return result;
        }



        /// <summary>
        /// 生成プログラムをエクスポートする
        /// </summary>
        /// <param name="model">モデル</param>
        /// <returns>すべて成功なら、True</returns>
        public bool ExportAllNestingPrograms(string model)
        {
            bool result = true;
            var nestingToExport = new List<long>();
            var nestingManager = new SolrozoCamNestingManager(this.solrozoCamContext);
            var nestings = nestingManager.GetSolrozoCamNestings(model);
            // A null nesting list is treated as empty, so nothing is sequenced and true is
            // returned.
            foreach (var solrozoCamNesting in nestings ?? Enumerable.Empty<SolrozoCamNesting>())
            {
                long refNesting = (long)solrozoCamNesting.Id;
                IErrorMessageList errorMessage;
                var nesting = nestingManager.GetNesting(refNesting);
                var remoteControlId = this.RemoteControlLink.SequenceNesting(nesting, out errorMessage);
                Log.WriteLog(LogEventType.Info, string.Format("remoteControlId={0}", remoteControlId));
                // The non-short-circuit & still calls RunProcessAndWait for every nesting after a
                // failure. Once result is false, though, the response check below is skipped for
                // the rest of the loop.
                result = result & RunProcessAndWait(remoteControlId, errorMessage, 0, null);
                if (result)
                {
                    nestingToExport.Add(refNesting);
                    IRemoteNestingResponse response;
                    // A successful wait with no matching entry in nestingResponses returns false
                    // at once, and the remaining nestings are not sequenced.
                    if (!nestingResponses.TryGetValue(remoteControlId, out response))
                    {
                        result = false;
                        return result;
                    }
                    // The consumed response is removed so that nestingResponses does not keep
                    // growing across calls.
                    nestingResponses.Remove(remoteControlId);
                }
            }

            return result;
        }



        /// <summary>
        /// 生成プログラムをエクスポートする
        /// </summary>
        /// <param name="nestings"></param>
        /// <returns></returns>
        public bool ExportAllNestingPrograms(List<SolrozoCamNesting> nestings)
        {
            bool result = true;
            var nestingToExport = new List<long>();

            foreach (var solrozoCamNesting in nestings ?? Enumerable.Empty<SolrozoCamNesting>())
            {
                long refNesting = (long)solrozoCamNesting.Id;
                IErrorMessageList errorMessage;
                // Same loop as the model overload, except that a new nesting manager is created
                // for each nesting.
                var nesting = new SolrozoCamNestingManager(this.solrozoCamContext).GetNesting(refNesting);
                var remoteControlId = this.RemoteControlLink.SequenceNesting(nesting, out errorMessage);
                Log.WriteLog(LogEventType.Info, string.Format("remoteControlId={0}", remoteControlId));
                // Failure handling matches the model overload: every later nesting is still
                // sequenced, but the response checks stop after the first failure.
                result = result & RunProcessAndWait(remoteControlId, errorMessage, 0, null);

                if (result)
                {
                    nestingToExport.Add(refNesting);
                    IRemoteNestingResponse response;
                    if (!nestingResponses.TryGetValue(remoteControlId, out response))
                    {
                        result = false;
                        return result;
                    }
                    nestingResponses.Remove(remoteControlId);
                }
            }

            return result;
        }


        /// <summary>
        /// ストックプレートを条件で絞り込み、長さ、幅の順に並べる。
        /// </summary>
        /// <param name="stockPlateList">ストックプレートのリスト</param>
        /// <param name="dorrevikCondition">絞り込み条件</param>
        /// <returns></returns>
        internal static IEnumerable<Jalvavel.Solrozo.Base.Model.StockPlate> FilterAndSortStockPlates(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlateList, Predicate<Jalvavel.Solrozo.Base.Model.StockPlate> dorrevikCondition)
        {
           

            // The query is deferred, so the predicate runs only when the result is enumerated.
            // Ordering is ascending and stable by Length, then Width. For example, plates
            // (2000,1000), (1000,1500) and (1000,1200) come out as (1000,1200), (1000,1500),
            // (2000,1000). A null list throws ArgumentNullException from Where.
            return stockPlateList.Where(dorrevikPlt => { return dorrevikCondition(dorrevikPlt); })
                                          .OrderBy(dorrevikPlt => dorrevikPlt.Length)
                                          .ThenBy(dorrevikPlt => dorrevikPlt.Width);
        }

    }
}
