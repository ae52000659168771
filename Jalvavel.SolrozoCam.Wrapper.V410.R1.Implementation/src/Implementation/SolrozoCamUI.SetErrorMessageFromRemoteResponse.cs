using Actcut.ActcutRemoteControl;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI: SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Private method to set error message from a RemoteResponse
        /// </summary>
        /// <param name="remoteAction">Name of the remote method</param>
        /// <param name="remoteControlId">RemoteId of the request</param>
        /// <param name="response">Response from solrozo cam</param>
        private void SetErrorMessageFromRemoteResponse(string remoteAction,
                                                       IRemoteControlId remoteControlId,
                                                       IRemoteResponse response)
        {

            // An OK status still adds an error entry, so every call that reaches this method
            // leaves a message in ErrorMessageList whatever its status.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                // Add custom error message
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(bx.yx(7512), remoteControlId, remoteAction));
                this.ErrorMessageList.Add(string.Format(bx.yx(7932), remoteControlId, remoteAction));
            }
            else if (response.Status == RemoteStatus.ERROR)
            {
                // For ErrorWithExceptions only the summary line is recorded, and the remote's
                // detailed messages are not read.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(bx.yx(7901), remoteControlId, remoteAction));
                this.ErrorMessageList.Add(string.Format(bx.yx(7779), remoteControlId, remoteAction));
            }
            else
            {
                // Every status other than OK and ErrorWithExceptions comes here, and this is the
                // only branch that copies the remote's detailed messages.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, string.Format(bx.yx(7747), remoteControlId, remoteAction));

                this.ErrorMessageList.Add(string.Format(bx.yx(8071), remoteControlId, remoteAction));

                // Check if the message list is not empty
                if (response.ErrorMessageList.Count > 0)
                {
                    // The remote messages are added after the summary line, so the summary always
                    // comes first in the list.
                    foreach (var remoteMessage in response.ErrorMessageList)
                    {
                        // Log remote message
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, bx.yx(8165) + remoteMessage.Message);
                        // The message is added without the log prefix, so the list holds the raw
                        // remote text.
                        this.ErrorMessageList.Add(remoteMessage.Message);
                    }
                }
            }
        }
        #region IDispose 

        /// <summary>
        /// Dispose method
        /// </summary>
        public override void Dispose()
        {
            // Call dispose of the base class
            base.Dispose();

            // Call child dispose
            this.DisposeChild();

            // Check if isChildDisposeMethodCalled 
            if (this.isChildDisposeMethodCalled)
            {
                // Check if isDisposeMethodCalled
                if (this.isDisposeMethodCalled)
                {
                    // Check if the attributr remoteControl is not null
                    if (remoteControlInstance != null)
                    {
                        // Try
                        try
                        {
                            // Close the remote controller
                            this.remoteControlInstance.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
        #endregion IDispose

        #region Private methods

        /// <summary>
        /// Private method to create the remote command for a nesting creation
        /// </summary>
        /// <param name="partIdentifierList">List of part identifier</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine</param>
        /// <param name="stockPlates">List of stock plates</param>
        /// <param name="uinRef">User reference</param>
        /// <returns>Remote command</returns>
        private RemoteCreateNestingData CreateCreateNestingRemoteData(List<long> partIdentifierList,
                                                                      string uinRef,
                                                                      SolrozoCamCuttingMachine solrozoCamCuttingMachine,
                                                                      List<StockPlate> stockPlates)
        {
            // A nesting cannot be built without stock plates, so a null or empty list returns no
            // command at all instead of one without formats.
            if (stockPlates == null || stockPlates.Count == 0)
                return null;

            // Plates with no priority get 9999, so they sort after every plate with an explicit
            // priority below that value; OrderBy is stable, so plates with equal priority keep
            // their input order.
            var sortedStockPlates = stockPlates.OrderBy(plt => plt.Priority.GetValueOrDefault(9999));
            // Grouping by the same key keeps the priority order, so stock type only reorders
            // plates inside one priority level. Example: priorities 1, null, 1 give the groups 1
            // and 9999.
            var orderedStockPlates = sortedStockPlates.GroupBy(st => st.Priority.GetValueOrDefault(9999));

            List<StockPlate> orderedStockList = new List<StockPlate>();
            // Inside each priority group the order is Usable, Remains, ExcludeNotch, Casual,
            // Catalog, Imported, Pseudo. A plate whose stock type is none of these is dropped from
            // the list here.
            foreach (var group in orderedStockPlates)
            {
                // Usable stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Usable)));

                // Remain stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Remains)));
                
                // Common for usable and remains stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.ExcludeNotch)));

                // Casual stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Casual)));

                // Catalog stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Catalog)));

                // Imported stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Imported)));
                
                // Pseudo stocks
                orderedStockList.AddRange(group.ToList().FindAll(
                    dorrevikPlt => (dorrevikPlt.StockType == StockType.Pseudo)));
            }

            // Create an object into the solrozo cam context
            SolrozoCamStockManager solrozoCamStockManger = new SolrozoCamStockManager(this.SolrozoCamContext);

            // Get the solrozo Cam Stock list
            List<long> stockList = solrozoCamStockManger.GetSolrozoCamStockPlateRefList(orderedStockList);
            // Every failed lookup from here on returns null, and the caller receives null in place
            // of a command, with no error message added.
            if (stockList == null || stockList.Count == 0)
                return null;

            // Initialise the variable
            IEnumerable<IEntity> stockEntityList = solrozoCamStockManger.GetEntityListFromGuid(stockList);
            if (stockEntityList == null || stockEntityList.Count() == 0)
                return null;

            // Get the cut machine
            SolrozoCamCuttingMachineManager solrozoCamCuttingMachineManager =
                                        new SolrozoCamCuttingMachineManager(this.SolrozoCamContext);
            // The machine is looked up by the Id of the given cutting machine, so a null
            // solrozoCamCuttingMachine throws here instead of returning null.
            ICutMachine machine =
                    SolrozoCamHelper.ToCutMachine(
                    solrozoCamCuttingMachineManager.GetCutMachine(solrozoCamCuttingMachine.Id));
            if (machine is null)
                return null;

            // Initialise the variable
            IEnumerable<IEntity> partEntityList = GetPartEntityListFromListId(partIdentifierList, solrozoCamCuttingMachine);
            if (partEntityList == null || partEntityList.Count() == 0)
                return null;

            // Get the material
            IEntity materialEntity = partEntityList.First().GetFieldValueAsEntity(
                                                    bx.yx(8037));
            if (materialEntity is null)
                return null;

            // Get the condition
            IEntity conditionEntity = machine.CutMachineInfo.GetDefaultCondition(materialEntity);

            // Create the command to execute
            RemoteCreateNestingData remoteCreateNestingData = new RemoteCreateNestingData()
            {
                Reference = uinRef,
                CutMachineEntity = machine.MachineEntity,
                CutConditionEntity = conditionEntity,
                MaterialEntity = materialEntity
            };

            // Add part to remote command
            foreach (IEntity partEntity in partEntityList)
            {
                remoteCreateNestingData.AddPart(partEntity);
            }

            // Add format to remote command
            foreach (IEntity es in stockEntityList)
            {
                // Get the stock plate 
                StockPlate stockPlate = orderedStockList.FirstOrDefault(plt => plt.Id == solrozoCamStockManger.GetGuidFromEntity(es));
                    
                // The formats are added in the order of stockEntityList, which is whatever the
                // manager returns, not necessarily the sorted order of orderedStockList.
                if (stockPlate != null)
                {
                    remoteCreateNestingData.AddFormat(es, stockPlate.Quantity, stockPlate.GapLeft, stockPlate.GapRight, stockPlate.GapTop, stockPlate.GapBottom);
                }
                else
                {
                    // An entity with no matching plate is still added, with no quantity or gaps,
                    // so the format is not lost.
                    remoteCreateNestingData.AddFormat(es);
                }
            }
            return remoteCreateNestingData;
        }

        /// <summary>
        /// Private method to create the remote command for a nesting edition
        /// </summary>
        /// <param name="partIdentifierList">List of part identifier</param>
        /// <param name="formatIdentifierList">List of format identifier</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine</param>
        /// <param name="IEntityList">List of nesting entities</param>
        /// <returns>Remote command</returns>
        private RemoteEditNestingData CreateEditNestingRemoteData(List<long> partIdentifierList,
                                                                  List<long> formatIdentifierList,
                                                                  SolrozoCamCuttingMachine solrozoCamCuttingMachine,
                                                                  IEnumerable<IEntity> IEntityList)
        {
            // Initialise the variable
            IEnumerable<IEntity> formatEntityList = GetFormatEntityListFromListId(formatIdentifierList);
            // Unlike creation, editing takes format identifiers directly and does not sort, filter
            // or match them against stock plates.
            if (formatEntityList == null || formatEntityList.Count() == 0)
                return null;

            // Get the cut machine
            SolrozoCamCuttingMachineManager solrozoCamCuttingMachineManager =
                                        new SolrozoCamCuttingMachineManager(this.SolrozoCamContext);
            ICutMachine machine =
                    SolrozoCamHelper.ToCutMachine(
                    solrozoCamCuttingMachineManager.GetCutMachine(solrozoCamCuttingMachine.Id));
            if (machine is null)
                return null;

            // Initialise the variable
            IEnumerable<IEntity> partEntityList = GetPartEntityListFromListId(partIdentifierList, solrozoCamCuttingMachine);
            // An empty part list gives null, and the caller then passes null on to the remote
            // EditNesting call.
            if (partEntityList == null || partEntityList.Count() == 0)
                return null;

            // Create the command to execute
            RemoteEditNestingData remoteEditNestingData = new RemoteEditNestingData();

            // Add part to remote command
            foreach (IEntity partEntity in partEntityList)
            {
                remoteEditNestingData.AddPart(partEntity);
            }

            // Add format to remote command
            foreach (IEntity formatEntity in formatEntityList)
            {
                remoteEditNestingData.AddFormat(formatEntity);
            }

            // Add nesting to remote command
            foreach (IEntity nestingEntity in IEntityList)
            {
                remoteEditNestingData.AddNesting(nestingEntity);
            }

            return remoteEditNestingData;
        }
        /// <summary>
        /// Private method to get a list of entity on the format section from a list of format identifier
        /// </summary>
        /// <param name="partIdentifierList">List of format identifier (Guid of sheet)</param>
        /// <returns>Entity list</returns>
        private IEnumerable<IEntity> GetFormatEntityListFromListId(List<long> partIdentifierList)
        {
            // Create an object into the solrozo cam context
            SolrozoCamStockManager solrozoCamStockManger = new SolrozoCamStockManager(this.SolrozoCamContext);

            // return the result
            return solrozoCamStockManger.GetEntityListFromGuid(partIdentifierList);
        }
        /// <summary>
        /// Private method to get a list of entity on the part section from a list of part identifier
        /// </summary>
        /// <param name="partIdentifierList">List of part identifier</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine</param>
        /// <returns>Entity list</returns>
        private IEnumerable<IEntity> GetPartEntityListFromListId(List<long> partIdentifierList,
                                                                 SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            // Create an object into the solrozo cam context
            SolrozoCamPartManager solrozoCamPartManger = new SolrozoCamPartManager(this.SolrozoCamContext, solrozoCamCuttingMachine);

            // return the result
            return solrozoCamPartManger.GetEntityListFromGuid(partIdentifierList);
        }

        /// <summary>
        /// Get the language code from the langue given in parameter
        /// </summary>
        /// <param name="langue">Langue</param>
        /// <returns>Code string of language (Ex: en-US)</returns>
        private string GetLanguageCode(Langue langue)
        {
            // Initialise the variable
            string result = bx.yx(510);

            // Check the language
            switch (langue)
            {
                // Any language not listed, including the default case, keeps the initial value,
                // which is the same code used for English.
                case Langue.FRANCAIS:
                    result = bx.yx(472);
                            break;
                case Langue.CHINOIS:
                    result = bx.yx(351);
                            break;
                case Langue.ITALIEN:
                    result = bx.yx(674);
                            break;
                case Langue.ANGLAIS:
                    result = bx.yx(510);
                            break;
                case Langue.ALLEMAND:
                    result = bx.yx(683);
                    break;
                case Langue.RUSSE:
                    result = bx.yx(686);
                    break;
                case (Langue)29: // Swedish: another version's language, in no Langue member here (102's chosen value)
                    result = bx.yx(689);
                    break;
                case Langue.ESPAGNOL:
                    result = bx.yx(692);
                    break;
                case Langue.COREEN:
                    result = bx.yx(695);
                    break;
                case Langue.JAPONAIS:
                    result = bx.yx(698);
                    break;
                case (Langue)23: // Finnish: another version's language, in no Langue member here (080's chosen value)
                    result = bx.yx(640);
                    break;
                case Langue.PORTUGAIS:
                    result = bx.yx(643);
                    break;
                // The alignment of the break lines has no effect; each case sets the result once
                // and then leaves the switch.
                case (Langue)30: // Swiss: another version's language, in no Langue member here (chosen value)
                    result = bx.yx(646);
                    break;
                default:
                    break;
            }

            // Return the result
            return result;
        }
        #endregion Private methods
        #region Protected methods

        /// <summary>
        /// Protected method to raise the SolrozoCAM started event
        /// </summary>
        /// <param name="processId">Process identifier</param>
        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // Get the temporary value
            Started tempStarted = this.SolrozoCAMStarted;

            // Check if the value of the temporary delegate is not null
            if (tempStarted is null)
                return;

            // Call the delegate
            tempStarted(processId);
        }
        #endregion Protected methods

        /// <summary>
        /// Private method to edit a nesting
        /// </summary>
        /// <param name="geometryIdentifierList">List of part identifier</param>
        /// <param name="formatIdentifierList">List of format identifier</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine</param>
        /// <param name="IEntityList">List of nesting entities</param>
        /// <param name="remoteControlId">RemoteId of the request</param>
        /// <param name="errorMessageList">Error message list</param>
        /// <returns>True if the edition was requested</returns>
        private bool EditNesting(
            List<long> geometryIdentifierList,
            List<long> formatIdentifierList,
            SolrozoCamCuttingMachine solrozoCamCuttingMachine,
            IEnumerable<IEntity> IEntityList,
            ref IRemoteControlId remoteControlId,
            ref IErrorMessageList errorMessageList)
        {
            // Initialise the variable
            bool resultat = false;
            // Call method to create the edit nesting remote command
            IRemoteEditNestingData remoteEditNestingData = CreateEditNestingRemoteData(geometryIdentifierList,
                                                                                formatIdentifierList,
                                                                                solrozoCamCuttingMachine,
                                                                                IEntityList);
            // The command may be null when any lookup failed, and it is still sent; what happens
            // next depends on the overload of EditNesting that takes the command.
            try
            {
                // Edit the nesting
                remoteControlId = this.remoteControl.EditNesting(remoteEditNestingData, ref errorMessageList);

                // Set the result
                resultat = true;
            }
            catch (WpmTaskException ex)
            {
                // A WpmTaskException with this HResult still counts as a request that was made, so
                // the method returns true. remoteControlId and errorMessageList keep whatever
                // values they had before the call.
                if (ex.HResult == -2146233088)
                {
                    // Any other WpmTaskException leaves the result false. Exceptions of other
                    // types are not caught here and reach the caller.
                    resultat = true;
                }
            }

            // True means only that the edit was requested or hit the tolerated HResult, not that
            // the nesting was edited.
            return resultat;
        }
    }
}
