/*
 * Part of SolrozoCamUI that opens cutting-machine resource editors through RemoteControl, stores
 * an output file path on a tube nesting entity, and filters stock plates. Both editor methods load
 * the machine entity by id and return false when its Id is -1. They then pick a RemoteControl call
 * by editor action and hand the returned id and error list to RemoteRequest. The bomChangeType
 * "ID" is set only for the parameter-editing actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Enums;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ActcutRemoteControl;
using Actcut.ActcutModelManager;
using Actcut.TubeNestingManager;
using Actcut.TubeModelManager;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.Solrozo.Base.Model;



namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Loads the machine through the 2D cutting machine manager. Only EditResourceParameters
        /// uses EditResourceParameter with bomChangeType "ID"; every other action opens
        /// EditResource with a null bomChangeType.
        /// </summary>
        private bool Execute_EditResourceUsignOID(SolrozoCamCuttingMachine cutMachine, Solrozo.Base.Enums.RscEditorTypeAction editorTypeAction)
        {
            IEntity cutMachineEntity = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(cutMachine.Id)).MachineEntity;

            if(cutMachineEntity.Id == -1)
            {
                Log.WriteLog(LogEventType.Info, $"Could not find cut machine of type {cutMachine} in {editorTypeAction}", "", "");
                return false;
            }

            IRemoteControlId remoteControlId = null;
            string bomChangeType = null;
            IErrorMessageList errorMessageListGET = null;

            if (editorTypeAction == RscEditorTypeAction.EditResourceParameters)
            {
                bomChangeType = "ID";
                // The error list starts null and is passed by ref, so whatever the call leaves in
                // it reaches RemoteRequest.
                remoteControlId = RemoteControl.EditResourceParameter(cutMachineEntity, ref errorMessageListGET);
            }   
            else
            {
                remoteControlId = RemoteControl.EditResource(cutMachineEntity, ref errorMessageListGET);
            }

            Log.WriteLog(LogEventType.Info, string.Format("remoteControlId: {0}", remoteControlId), "", "");

            // The result of RemoteRequest becomes this method's return value, after it is logged.
            bool result = RemoteRequest(remoteControlId, errorMessageListGET, 0, bomChangeType);

            Log.WriteLog(LogEventType.Info, string.Format("result --> {0}", result), "", "");

            return result;
        }

        /// <summary>
        /// Same flow as Execute_EditResourceUsignOID, but the machine comes from the 3D manager and
        /// the error list is an out argument.
        /// </summary>
        private bool Execute_EditResource3DEditorParameters(SolrozoCamCuttingMachine cutMachine, Solrozo.Base.Enums.RscEditorTypeAction editorTypeAction)
        {
            IEntity cutMachineEntity = SolrozoCamHelper.ToCutMachine(new SolrozoCam3DCuttingMachineManager(_solrozoCamContext).GetCut3DMachine(cutMachine.Id)).MachineEntity;

            if (cutMachineEntity.Id == -1)
            {
                Log.WriteLog(LogEventType.Info, $"Could not find cut machine of type {cutMachine} in {editorTypeAction}", "", "");
                return false;
            }

            IRemoteControlId remoteControlId = null;
            string bomChangeType = null;
            IErrorMessageList errorMessageListGET = null;

            // Only Edit3DParameters sets bomChangeType to "ID". Any action not listed falls to
            // default and opens the same EditResource3D editor as Edit3D.
            switch(editorTypeAction)
            {
                case RscEditorTypeAction.Edit3DParameters:
                    bomChangeType = "ID";
                    remoteControlId = RemoteControl.EditResource3DParameters(cutMachineEntity, out errorMessageListGET);
                    break;
                case RscEditorTypeAction.Edit3D:
                    bomChangeType = null;
                    remoteControlId = RemoteControl.EditResource3D(cutMachineEntity, out errorMessageListGET);
                    break;
                case RscEditorTypeAction.Edit3DInfo:
                    bomChangeType = null;
                    remoteControlId = RemoteControl.EditResource3DInfo(cutMachineEntity, out errorMessageListGET);
                    break;
                default:
                    bomChangeType = null;
                    remoteControlId = RemoteControl.EditResource3D(cutMachineEntity, out errorMessageListGET);
                    break;
            }


            Log.WriteLog(LogEventType.Info, string.Format("remoteControlId: {0}", remoteControlId), "", "");

            bool result = RemoteRequest(remoteControlId, errorMessageListGET, 0, bomChangeType);

            Log.WriteLog(LogEventType.Info, string.Format("result --> {0}", result), "", "");

            return result;
        }

        private bool Execute_UpdateTubeNestingIdentifier(NestingTubeEditResponse nestingIds, string outPathFile)
        {
            // Uses only the first created nesting id. First() throws if CreatedNestingIdList is
            // empty.
            IEntity nestingEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(nestingIds.CreatedNestingIdList.First(), NestingTLCut1DEntity.TableName);

            if(nestingEntity != null)
            {
                // LastIndexOf finds the extension dot, so "tube.v2.nc" gives "tube.v2"; a dot in a
                // folder name is not taken as the extension dot.
                int lastIndex = outPathFile.LastIndexOf('.');

                // If there is no dot, or the last dot comes before the last slash or backslash,
                // nothing is cut off. For example, "C:\out.d\tube" keeps its full length.
                if(lastIndex == -1 || lastIndex < outPathFile.LastIndexOfAny(new[] { '\\', '/' }))
                {
                    lastIndex = outPathFile.Length;
                }
                // Example: "C:\out\tube.nc" gives "C:\out\tube". A path with no extension is
                // copied unchanged.
                string outPathFolder = outPathFile.Substring(0, lastIndex);

                // NAME keeps the full path with its extension, while TLSOLID_FILE_PART gets the
                // path without it.
                nestingEntity.SetFieldValue(NestingTLCut1DEntity.NAME, outPathFile);
                nestingEntity.SetFieldValue(NestingTLCut1DEntity.TLSOLID_FILE_PART, outPathFolder);
                
                nestingEntity.Save();
            }

            // Returns true even when no entity was found, in which case nothing is saved.
            return true;
        }

        /// <summary>
        /// Keeps the plates that match the condition and sorts them by Length, then Width, both
        /// ascending. The query is lazy, so the predicate runs again on each enumeration.
        /// </summary>
        internal static IEnumerable<StockPlate> FilterStockPlateList(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
        {
            return stockPlateList.Where(dorrevik => dorrevikCondition(dorrevik))
                .OrderBy(st => st.Length).ThenBy(st => st.Width);
        }
    }
}
