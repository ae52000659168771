/*
 * These SolrozoCamUI methods drive a remote CAM application to edit an offcut, edit every nesting
 * stored under an agi name, or create or edit nestings from a list of parts. Each method first
 * checks IsRemoteReady and resets ErrorMessageList, then asks RemoteControlLink for a remote job
 * id and passes it, with the errors returned alongside it, to RunProcessAndWait. Only when that
 * wait returns true does the method move on to its follow-up work through
 * SolrozoCamNestingManager: exporting previews or renaming created nestings. SendToNester also
 * reads the job's outcome from the shared nestingResponses dictionary, keyed by the job id, and
 * removes that entry once it has been handled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI, IDisposable
    {
        #region Functions

        /// <summary>Ouvre le drafter pour l'offcut passé en paramètre</summary>
        public bool OpenDrafterOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoOffcut)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"OpenDrafter => Offcut : {solrozoOffcut}");
            // result starts true, so a null offcut makes no remote call and the method still
            // returns true.
            bool result = true;
            if (IsRemoteReady)
            {
                //Permet de récupérer d'éventuels messages d'erreurs retournées par les fonctions appelées
                ErrorMessageList = new ConcurrentBag<string>();

                //Vérifie que l'offcut est valide
                if (!Equals(solrozoOffcut, null))
                {
                    // Filled by EditOffcut through its out parameter, then handed unchanged to
                    // RunProcessAndWait.
                    IErrorMessageList errorMessageList = null;
                    // The wrapper entity is converted with SolrozoCamHelper.ToEntity before it is
                    // sent; the returned id identifies the remote edit job.
                    var nestingRepId = RemoteControlLink.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out errorMessageList);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"index id => Nesting Id : {nestingRepId}");

                    // The boolean from RunProcessAndWait becomes the result, and the export below
                    // runs only when it is true.
                    result = RunProcessAndWait(nestingRepId, errorMessageList, 0, null);
                    if (result)
                    {
                        // Success here means the export returned a non-empty string; the offcut is
                        // converted again rather than reusing the earlier conversion.
                        result = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
                    }
                }
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"OpenDrafterResult : {result}");
            }
            else
            {
                // When the remote link is not ready, nothing is sent: an error event is raised,
                // the message is logged and false is returned.
                result = false;
                string message = TextResources.SolrozoCAMIsNotReachable;
                RaiseSolrozoCAMError(message);
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, TextResources.FunctionnalError + "=> " + message);
            }
            return result;
        }

        /// <summary>Open the Solrozo.CAM UI to edit each nesting of the given agi and export the previews of the edited nestings.</summary>
        /// <param name="agiName">The name of the agi.</param>
        /// <param name="waitForExit">Unused.</param>
        /// <returns>
        ///   <c>true</c> if Solrozo.Cam UI Wrapper successfully opened, otherwise <c>false</c>.
        /// </returns>
        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"OpenDrafter => AgiFileName : {agiName}");
            bool result = true;
            if (IsRemoteReady)
            {
                //Permet de récupérer d'éventuels messages d'erreurs retournées par les fonctions appelées
                ErrorMessageList = new ConcurrentBag<string>();
                // A null or empty agi name skips all work, and the method returns true.
                if (string.IsNullOrEmpty(agiName) == false)
                {
                    var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                    // The nesting entities stored under this agi name are loaded and converted to
                    // wrapper entities before they are edited.
                    var solrozoNestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                    // Count() enumerates the sequence, so the null check has to come first.
                    if (!Equals(solrozoNestingEntities, null) && solrozoNestingEntities.Count() > 0)
                    {
                        var nestingRepIdList = new List<int>();
                        // This one variable is reused across iterations, and each
                        // EditToolingNesting call overwrites it through its out parameter.
                        IErrorMessageList errorMessageList = null;
                        foreach (var solrozoNestingEntity in solrozoNestingEntities)
                        {
                            var nestingRepId = RemoteControlLink.EditToolingNesting(solrozoNestingEntity, out errorMessageList);
                            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"index id => Nesting Id : {nestingRepId}");
                            // result is combined with &=, so one failed edit makes the whole call
                            // false, while each nesting is added to the preview list when its own
                            // edit succeeds.
                            var editResult = RunProcessAndWait(nestingRepId, errorMessageList, 0, null);
                            result &= editResult;
                            if (editResult)
                            {
                                // The entity's own Id32 is collected, not the remote job id,
                                // because the preview export works on stored nestings.
                                nestingRepIdList.Add(solrozoNestingEntity.Id32);
                            }
                        }

                        if (nestingRepIdList.Count > 0)
                        {
                            // A single export runs after the loop for every nesting whose edit
                            // succeeded, and it is skipped when none succeeded.
                            nestingManager.ExportPreviewNestingList(nestingRepIdList);
                        }
                    }
                }
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"OpenDrafterResult : {result}");
            }
            else
            {
                result = false;
                string message = TextResources.SolrozoCAMIsNotReachable;
                RaiseSolrozoCAMError(message);
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, TextResources.FunctionnalError + "=> " + message);
            }
            return result;
        }

        /// <inheritdoc />
        /// <summary>
        /// Envoi vers le nester
        /// Si le nesting à modifier (agiName) existe, il sera modifié sans que l'utilisateur n'ai à l'interagir
        /// </summary>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"OpenNester => AgiFileName : {agiName}");
            // Unlike the two methods above, result starts false, so an empty part list or the
            // unreachable path returns false.
            bool result = false;
            if (IsRemoteReady)
            {
                //Permet de récupérer d'éventuels messages d'erreurs retournées par les fonctions appelées
                ErrorMessageList = new ConcurrentBag<string>();

                // With no parts to place, nothing is sent and false is returned.
                if (partToProduceRefList != null && partToProduceRefList.Count > 0) //Vérifie qu'il y a des pièces à positionner
                {
                    var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                    // It stays null if no branch below assigns it; a null id makes the method
                    // return false after the wait.
                    IRemoteControlId nestingId = null;
                    IErrorMessageList errorMessageList = null;
                    //Si le nesting à modifier (agiName) existe, il sera modifié sans que l'utilisateur n'ai à l'interagir
                    var solrozoNestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                    if (solrozoNestingEntities != null && solrozoNestingEntities.Count() > 0)
                    {
                        IActcutWorkshopManager workshopManager = null;
                        //Vérifie que le nesting est en BDD : mode Management
                        var bradavanNesting = solrozoNestingEntities.Where(nesting => nesting.EntityType.Key == TextResources.NestingEntityKey);
                        if (bradavanNesting.Count() > 0)
                        {
                            if (Equals(workshopManager, null))
                            {
                                // One workshop manager is created when first needed and is shared
                                // with the sequenced-nesting branch below.
                                workshopManager = ActcutWorkshopManager.Create();
                            }
                            foreach (var solrozoNestingToRestore in bradavanNesting)
                            {
                                // After each restore, any messages in errorMessageList are joined
                                // with new lines and raised as one error, and the loop then
                                // carries on with the next nesting.
                                nestingManager.RestoreToCutNesting(solrozoNestingToRestore.DefaultValue, workshopManager, ref errorMessageList);
                                if (!Equals(errorMessageList, null) && errorMessageList.Count > 0)
                                {
                                    var concatenatedMessage = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(concatenatedMessage);
                                }
                            }
                            //Permet de stocker les plaques stock (à ne pas utiliser) du nesting à modifier
                            if (stockPlates != null && stockPlates.Count > 0)
                            {
                                var stockManager = new SolrozoCamStockManager(solrozoCamContext);
                                // The stock plates are stored only in this branch, that is, only
                                // when the agi already has nestings of this entity type.
                                stockManager.SetStockPlates(stockPlates, agiName, false);
                            }
                            // Reloading lets the sequence and critical filters below work on the
                            // entities as they stand after the restores.
                            solrozoNestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }

                        //Vérifie que le nesting est en BDD sous séquence : mode Management
                        var bradavanNestingSequence = solrozoNestingEntities.Where(nesting => nesting.EntityType.Key == TextResources.NestingSequenceEntityKey);
                        if (bradavanNestingSequence.Count() > 0)
                        {
                            if (Equals(workshopManager, null))
                            {
                                workshopManager = ActcutWorkshopManager.Create();
                            }
                            foreach (var solrozoNestingSequence in bradavanNestingSequence)
                            {
                                // Sequenced nestings are restored by the value of their sequence
                                // full-name field, not by DefaultValue.
                                nestingManager.RestoreSequencedNesting(solrozoNestingSequence.GetFieldValueAsString(TextResources.SequenceFullNameField), workshopManager, ref errorMessageList);
                                if (!Equals(errorMessageList, null) && errorMessageList.Count > 0)
                                {
                                    var concatenatedMessage = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(concatenatedMessage);
                                }
                            }
                            solrozoNestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }

                        // Only nestings whose entity type is critical are edited; TryEditNesting
                        // sets nestingId through its ref parameter.
                        var bradavanCriticalNesting = solrozoNestingEntities.Where(nesting => nesting.EntityType.Key == TextResources.CriticalNestingEntityKey);
                        if (bradavanCriticalNesting.Count() > 0)
                        {
                            result = TryEditNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, bradavanCriticalNesting, ref nestingId, ref errorMessageList);
                            if (!Equals(errorMessageList, null) && errorMessageList.Count > 0)
                            {
                                var concatenatedMessage = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                RaiseSolrozoCAMError(concatenatedMessage);
                            }
                        }
                    }
                    else
                    {
                        //Préparation du formulaire optimisé pour la requête
                        var nestingCreationData = BuildCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
                        // If no creation data could be built, no nesting is created and nestingId
                        // remains null.
                        if (nestingCreationData != null)
                        {
                            try
                            {
                                // Only a WpmTaskException is caught and logged here, which leaves
                                // nestingId null; any other exception leaves the method.
                                nestingId = RemoteControlLink.CreateNesting(nestingCreationData, ref errorMessageList);
                            }
                            catch (Wpm.Implement.Manager.WpmTaskException ex)
                            {
                                Log.WriteLog(ex, "SolrozoCamUI-SendToNester", string.Empty, false);
                            }
                        }
                    }
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"index id => Nesting Id : {nestingId}");
                    // The wait runs for both the edit branch and the creation branch, using
                    // whatever nestingId and errorMessageList they left.
                    result = RunProcessAndWait(nestingId, errorMessageList, 0, null);
                    if (result)
                    {
                        if (!Equals(nestingId, null))
                        {
                            // The response for this job is looked up by its remote id; a missing
                            // entry makes the call fail even though the wait succeeded.
                            if (nestingResponses.TryGetValue(nestingId, out var nestingResponse))
                            {
                                if (!Equals(nestingResponse, null))
                                {
                                    //Annule le tag de critical nesting s'il y en avait un
                                    if (nestingResponse.CreatedNestingIdList?.Count() > 0)
                                    {
                                        // The newly created nestings are renamed to the agi name.
                                        nestingManager.RenameNestingList(nestingResponse.CreatedNestingIdList, agiName);
                                    }
                                    if (nestingResponse.ModifiedNestingIdList?.Count() > 0)
                                    {
                                        // Nestings that were modified rather than created get
                                        // their previews exported instead of being renamed.
                                        nestingManager.ExportPreviewNestingList(nestingResponse.ModifiedNestingIdList); //Permettrait de générer les previews
                                    }
                                }
                                // The entry is removed even when its response is null, so every id
                                // that was found leaves the shared dictionary.
                                nestingResponses.Remove(nestingId);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, $"SendToNesterResult : {result}");
            }
            else
            {
                // result is already false here, so only the error event and the log entry are
                // needed.
                string message = TextResources.SolrozoCAMIsNotReachable;
                RaiseSolrozoCAMError(message);
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DISPLAY, TextResources.FunctionnalError + "=> " + message);
            }
            return result;
        }

        #endregion
    }
}
