/*
 * The class opens cutting-machine resource editors (2D and 3D) and switches the CAM user by
 * sending requests through gkRemoteControlAccess. Each request's id and error list then go to
 * WaitForSendRequestResult, and that call's boolean becomes the method's result. Before sending
 * anything, the edit methods load the machine entity again by id through a manager built on
 * gkSolrozoCamContext, and they stop early when it is not found. The user change waits in two
 * stages with different timeouts. The remaining helpers rename a newly created nesting and filter
 * stock plates.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using SpNs = Jalvavel.SolrozoCam.Wrapper.ResourceNamespace.SettingsNamespace;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Provides methods for performing some SolrozoCAM operations.
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Edits the resource.
        /// </summary>
        /// <param name="machine">CuttingMachine.</param>
        /// <param name="action">Editor action mode.</param>
        /// <returns>User's editing outcome.</returns>
        private bool EditCuttingMachineResource( SolrozoCamCuttingMachine machine , RscEditorTypeAction action )
        {
            Wpm.Implement.Manager.IEntity machineEntity = null;
            // The entity is loaded fresh from the context by machine.Id, so the passed machine
            // object supplies only the id and the text for the not-found log.
            machineEntity = SolrozoCamHelper.ToCutMachine( new SolrozoCamCuttingMachineManager( gkSolrozoCamContext ).GetCutMachine( machine.Id ) ).MachineEntity;

            // An entity Id of -1 means the machine was not found, so the method returns false
            // without opening any editor.
            if( machineEntity.Id == -1 )
            {
                Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamCuttingMachineNotFound , machine , action ) );
                return false;
            }
            
            IRemoteControlId remoteControlId = null;
            IErrorMessageList errorMessageList = null;
            // This value is passed to WaitForSendRequestResult. Only the parameter-editing mode
            // sets a string; every other mode passes null.
            string parameters = "";

            // Any action other than EditResourceParameters, including the 3D actions, falls
            // through to the default and opens the general resource editor.
            switch( action )
            {
                case RscEditorTypeAction.EditResourceParameters:
                    parameters = SpNs.Strings.SolrozoCamEditResourceParameters;
                    remoteControlId = gkRemoteControlAccess.EditResourceParameter( machineEntity , ref errorMessageList );
                    break;

                case RscEditorTypeAction.EditResource:
                default:
                    parameters = null;
                    remoteControlId = gkRemoteControlAccess.EditResource( machineEntity , ref errorMessageList );
                    break;
            }

            Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamEditResourceExecuted , remoteControlId ) );
            // The third argument is 0 here. The user change passes 30000 or 300000 in the same
            // position.
            bool result = WaitForSendRequestResult( remoteControlId , errorMessageList , 0 , parameters );
            Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamCheckEditorOutputResultOperationExcuted , result ) );
            return result;
        }

        /// <summary>
        /// This is the 3D counterpart of EditCuttingMachineResource. It follows the same flow, but
        /// loads the machine through the 3D manager and chooses among three editor modes. The
        /// not-found case is detected by the same Id of -1 check.
        /// </summary>
        private bool EditCuttingMachine3DResource( SolrozoCamCuttingMachine machine , RscEditorTypeAction action )
        {
            Wpm.Implement.Manager.IEntity machineEntity = null;
            machineEntity = SolrozoCamHelper.ToCutMachine( new SolrozoCam3DCuttingMachineManager( gkSolrozoCamContext ).GetCut3DMachine( machine.Id ) ).MachineEntity;

            if( machineEntity.Id == -1 )
            {
                Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamCuttingMachineNotFound , machine , action ) );
                return false;
            }

            IRemoteControlId remoteControlId = null;
            // Both variables start unassigned. Every switch branch, the default included, assigns
            // both, which the compiler requires before the wait call.
            string parameters;
            IErrorMessageList errorMessageList;

            switch( action )
            {
                case RscEditorTypeAction.Edit3DParameters:
                    parameters = SpNs.Strings.SolrozoCamEdit3DResourceParameters;
                    remoteControlId = gkRemoteControlAccess.EditResource3DParameters( machineEntity , out errorMessageList );
                    break;

                case RscEditorTypeAction.Edit3DInfo:
                    parameters = null;
                    remoteControlId = gkRemoteControlAccess.EditResource3DInfo( machineEntity , out errorMessageList );
                    break;

                // Any action that is not one of the 3D modes falls back to the plain 3D editor.
                case RscEditorTypeAction.Edit3D:
                default:
                    parameters = null;
                    remoteControlId = gkRemoteControlAccess.EditResource3D( machineEntity , out errorMessageList );
                    break;
            }

            Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamEdit3DResourceExecuted , remoteControlId ) );
            bool result = WaitForSendRequestResult( remoteControlId , errorMessageList , 0 , parameters );
            Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamEdit3DResourceResultOperationExcuted , result ) );
            return result;
        }      

        /// <summary>
        /// Changes the current SolrozoCAM user.
        /// </summary>
        /// <returns>True, if successful, False otherwise.</returns>
        private bool ChangeSolrozoCamUserInternal() {
            bool result = true;
            // The user id is cast to int, and the request is sent before any check or wait.
            IRemoteControlId remoteControlId = gkRemoteControlAccess.ChangeUser( (int) gkSolrozoCamUser.Id , out IErrorMessageList errorMessageList );

            Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamChangeUserRemoteControlIdExecuted , remoteControlId ) );

            // Errors that ChangeUser reports straight away are joined one per line, logged as
            // fatal and raised. In that case result becomes false and no wait happens.
            if( errorMessageList != null && errorMessageList.Count > 0 )
            {
                string message =
                    string.Join( Environment.NewLine , errorMessageList.Select( item => item.Message ) );

                Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Fatal , message );
                RaiseSolrozoCAMError( message );
                result = false;
            }

            if( result )
            {
                // The first wait uses 30000. Dividing by 1000 for the message shows this is in
                // milliseconds, so 30 seconds.
                int timeout = 30000;
                result = WaitForSendRequestResult( remoteControlId , errorMessageList , (int) timeout , null );
                Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Debug , string.Format( SpNs.Strings.SolrozoCamChangeUserRemoteControlCheckEditorOutputResultExecuted , result ) );

                if( !result )
                {
                    // The user is told the first wait ran out. The message shows timeout / 1000,
                    // which is 30 here.
                    string message = string.Format( SpNs.Strings.SolrozoCamChangeUserErrorMessageFirstMessage , (int) timeout / 1000 ) + Environment.NewLine + SpNs.Strings.SolrozoCamChangeUserErrorMessageSecondMessage; ;
                    RaiseSolrozoCAMError( message );

                    // The longer second wait of 300000 (300 seconds) runs only if the request id
                    // is still in gkRemoteControlIdList. Otherwise result stays false. The found
                    // value held in remoteCotrolId is not used.
                    if( gkRemoteControlIdList.TryGetValue( remoteControlId , out IRemoteControlId remoteCotrolId ) )
                    {
                        timeout = 300000;
                        result = WaitForSendRequestResult( remoteControlId , errorMessageList , (int) timeout , null );

                        if( !result )
                        {
                            // If the second wait also fails, a further error is raised and false
                            // is returned.
                            message = SpNs.Strings.SolrozoCamChangeUserErrorMessageThirdMessage + Environment.NewLine + SpNs.Strings.SolrozoCamChangeUserErrorMessageFourthMessage; ;
                            RaiseSolrozoCAMError( message );
                        }
                    }
                }
            }

            // The method returns true only when no errors came back immediately and one of the
            // waits succeeded.
            return result;
        }

        /// <summary>
        /// The method renames the first nesting listed in the tube edit response. It returns true
        /// whether or not that entity was found. First() throws InvalidOperationException when
        /// CreatedNestingIdList is empty.
        /// </summary>
        private bool ManageCreateStockFromNestingInternal( NestingTubeEditResponse res , string nestingName )
        {
            Wpm.Implement.Manager.IEntity nesting;
            if( ( nesting = SolrozoCamHelper.ToContext( gkSolrozoCamContext.Context ).EntityManager.GetEntity( res.CreatedNestingIdList.First() , "hop_model" ) ) != null )
            {
                // The drawing name is the text before the first dot. For example, "tube01.nst"
                // gives n = 6 and so "tube01". A name without a dot is used whole.
                int n = nestingName.IndexOf( '.' );
                if( n == -1 )
                    n = nestingName.Length;
                string nn = nestingName.Substring( 0 , n );

                //Update and save the nesting entity
                nesting.SetFieldValue( "drawing_name" , nn );
                // The description keeps the full name, extension included.
                nesting.SetFieldValue( "description" , nestingName );
                // Save writes both field changes to the entity in one call.
                nesting.Save();
            }
            return true;
        }

        /// <summary>
        /// Filters the stock plates with the given condition and orders them by length and width
        /// </summary>
        /// <param name="stockPlateList"></param>
        /// <param name="dorrevikCondition"></param>
        /// <returns></returns>
        internal static IEnumerable<StockPlate> filterStockPlatesWithWarning( List<StockPlate> stockPlateList , Predicate<StockPlate> dorrevikCondition )
        {
            // Only stock of type Dorrevik_Stkin that also meets the condition is kept, ordered by
            // length, then width, both ascending. The query is lazy, so the condition runs on
            // enumeration and later changes to the list are seen.
            return stockPlateList.Where( dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.Dorrevik_Stkin && dorrevikCondition( dorrevikPlt ) ).OrderBy( dorrevikPlt => dorrevikPlt.Length ).ThenBy( dorrevikPlt => dorrevikPlt.Width );
        }
    }
}
