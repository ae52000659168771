/*
 * Opens the cutting-machine resource editors through the remote-control API, and writes program
 * ids onto a tube nesting. The two Excute methods share one path: look up the machine by id, take
 * its machine entity, stop with false when that entity's id is -1, call the editor chosen by the
 * action, log the result, and return what CheckApiResult makes of it. The 2D path uses
 * SolrozoCamCuttingMachineManager and the 3D path uses SolrozoCam3DCuttingMachineManager. A static
 * helper filters stock plates and sorts them by size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base;
using System.Linq;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region 함수

        #region 파라메트릭
        private bool ExcuteActcutAPI(SolrozoCamCuttingMachine machine, RscEditorTypeAction action)
        {
            Log.WriteLog(LogEventType.DebugLog, $"EditResource machine : {machine}, action : {action}");
            var cuttingMachine = new SolrozoCamCuttingMachineManager(SolrozoCamContext).GetCutMachine(machine.Id);
            IEntity nestingEntity = SolrozoCamHelper.ToCutMachine(cuttingMachine).MachineEntity;
            // An entity id of -1 stops the method before any remote-control call, so the editor
            // never opens and the caller gets false.
            if (nestingEntity.Id == -1)
            {
                return false;
            }
            IRemoteControlId result = null;
            // The null start is needed because the list is passed by ref below, and C# requires a
            // ref argument to be assigned first.
            IErrorMessageList errorMessageList = null;
            // This stays null for every action except the parameter editor, which sets a specific
            // message that is passed on to CheckApiResult.
            String expectedErrorMessage = null;
            if (action == RscEditorTypeAction.EditResourceParameters)
            {
                expectedErrorMessage = "지원되지 않는 요청입니다.";
                result = this.remoteControl.EditResourceParameter(nestingEntity, ref errorMessageList);
            }
            else
            {
                // Every action other than EditResourceParameters, including any 3D action passed
                // here by mistake, opens the general resource editor.
                result = this.remoteControl.EditResource(nestingEntity, ref errorMessageList);
            }
            Log.WriteLog(LogEventType.DebugLog, $"ExcuteActcutAPI  result : {result}");
            var checkResult = CheckApiResult(result, errorMessageList, 0, expectedErrorMessage);
            Log.WriteLog(LogEventType.DebugLog, $"CheckApiResult  result : {checkResult}");
            return checkResult;
        }

        private bool ExcuteActcutAPI3(SolrozoCamCuttingMachine machine, RscEditorTypeAction action)
        {
            Log.WriteLog(LogEventType.DebugLog, $"EditResource3D machine : {machine}, action : {action}");
            var cuttingMachine = new SolrozoCam3DCuttingMachineManager(SolrozoCamContext).GetCut3DMachine(machine.Id);
            IEntity nestingEntity = SolrozoCamHelper.ToCutMachine(cuttingMachine).MachineEntity;
            if (nestingEntity.Id == -1)
            {
                return false;
            }
            IRemoteControlId result = null;
            // No initializer is needed here, because each 3D call passes the list as out and must
            // assign it.
            IErrorMessageList errorMessageList;
            String expectedErrorMessage = null;
            switch (action)
            {
                case RscEditorTypeAction.Edit3DParameters:
                    expectedErrorMessage = "지원되지 않는 요청입니다.";
                    result = remoteControl.EditResource3DParameters(nestingEntity, out errorMessageList);
                    break;
                case RscEditorTypeAction.Edit3DInfo:
                    result = remoteControl.EditResource3DInfo(nestingEntity, out errorMessageList);
                    break;
                // Any action other than Edit3DParameters or Edit3DInfo opens the general 3D
                // resource editor.
                default:
                    result = remoteControl.EditResource3D(nestingEntity, out errorMessageList);
                    break;
            }
            Log.WriteLog(LogEventType.DebugLog, $"ExcuteActcutAPI3  result : {result}");
            var checkResult = CheckApiResult(result, errorMessageList, 0, expectedErrorMessage);
            Log.WriteLog(LogEventType.DebugLog, $"CheckApiResult  result : {checkResult}");
            return checkResult;
        }

        private bool EditTubeNesting(NestingTubeEditResponse response, string editNumber)
        {
            // Only the first created nesting id is used. First() throws if CreatedNestingIdList is
            // empty, and the method returns true even when no entity is found.
            IEntity nesting = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(response.CreatedNestingIdList.First(), "nesting");
            if (nesting != null)
            {
                // The program id is the part before the first '.', so "12345.2" stores "12345" as
                // PROGRAM_ID and the full "12345.2" as SUB_GRAPH_USER_ENTRY. A null editNumber
                // throws here.
                int index = editNumber.IndexOf('.');
                if (index == -1)
                {
                    // No '.' in editNumber: the index becomes Length, so the program id is the
                    // whole editNumber, e.g. "12345" gives "12345".
                    index = editNumber.Length;
                }
                string pid = editNumber.Substring(0, index);
                nesting.SetFieldValue("PROGRAM_ID", pid);
                nesting.SetFieldValue("SUB_GRAPH_USER_ENTRY", editNumber);
                // Both fields are set before one Save call, so they are written together.
                nesting.Save();
            }
            return true;
        }

        /// <summary>
        /// Filters with dorrevikCondition and orders ascending by Length, then by Width. Evaluation is
        /// deferred, so dorrevikCondition runs only when the result is enumerated.
        /// </summary>
        internal static IEnumerable<StockPlate> GetPreferedStock(List<StockPlate> stockPlateList,
            Predicate<StockPlate> dorrevikCondition)
        {
            // OrderBy is stable, so plates with equal Length and Width keep their order from
            // stockPlateList.
            return from dorrevikPlt in stockPlateList
                   where dorrevikCondition(dorrevikPlt)
                   orderby dorrevikPlt.Length, dorrevikPlt.Width
                   select dorrevikPlt;
        }
        #endregion

        #endregion
    }
}
