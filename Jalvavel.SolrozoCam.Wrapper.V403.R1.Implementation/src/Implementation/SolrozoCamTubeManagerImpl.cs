/*
 * Exports workshop output for tube bars and supplies lookup and creation helpers for tube
 * machining. ExportWorkshopSheet takes one bar id at a time. It fetches that bar's cutting
 * entities and sends them to the workshop inside a new transaction, then fetches its welding
 * entities and turns them into PDF sheets whose file names build up in one list. The lookup
 * helpers return a bool and hand their results back through out parameters, reporting any failure
 * through RaiseSolrozoCAMError. Error lists returned by the tube libraries are turned into text by
 * GetErrorMessageText, one line per distinct message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Implement.Manager;
using Actcut.TubeModelManager;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Actcut.TubeNestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns null when the list is null or empty. Otherwise it returns the file names added
        /// by GeneratePdfFromTubeDrawing across all bars, which may be an empty list if no bar has
        /// welding entities.
        /// </summary>
        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            if (barGuidList == null || (barGuidList.Count == 0)) 
            { 
                return null; 
            }

            /// Context
            IContext context = null;

            // Path tube workshop sheet
            string workshopeTubeSheetPath = null;

            // Workshop export errors
            IErrorMessageList errorMessageExportList = null;

            // List file sent to workshop
            List<string> workshopFileName = new List<string>();

            // Context
            context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

           // Path tube workshop sheet
            workshopeTubeSheetPath = SolrozoPathHelper.GetTubeWorkshopSheetPath();

            // Create folder if not exists
            if (!Directory.Exists(workshopeTubeSheetPath))
            {
                // The folder is created once, before the loop, so every PDF generation call below
                // has an existing target directory.
                Directory.CreateDirectory(workshopeTubeSheetPath);
            }

            // The try wraps the whole loop, so the first exception in any bar also skips every bar
            // after it. The names gathered up to that point are still returned.
            try
            {
                // Export workshop sheet for each barGuid
                foreach (string barGuid in barGuidList)
                {
                    // Find tube cutting base on Bar
                    IEnumerable<IEntity> tubeCuttingList = GetNestSetTubeList("TubeCutting", barGuid);

                    // Send tube cutting to workshop
                    if (tubeCuttingList != null && tubeCuttingList.Count() > 0)
                    {
                        // Export work shop sheet => xls file
                        IActcutWorkshopTubeManager actcutWorkshopTubeManager = ActcutWorkshopTubeManager.Create();

                        // Nesting data 
                        BookNestingBarTubeData bookNestingBarTubeData = new BookNestingBarTubeData(context, tubeCuttingList, false);

                        // Each bar that has cutting entities gets its own transaction from a fresh
                        // context. The workshop send writes into it, and it is saved once the send
                        // and the error report are done.
                        ITransaction trans = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();

                        // Export; errors are collected per bar, and a bar's errors are reported.
                        errorMessageExportList = null;
                        actcutWorkshopTubeManager.SendNestingTubeToWorkshop(trans, tubeCuttingList, bookNestingBarTubeData, (ProgressWorkerMessage)null, ref errorMessageExportList);
                        // Because the list is reset to null just above, this check sees only the
                        // current bar's errors. A bar with no errors raises nothing.
                        if (errorMessageExportList != null && errorMessageExportList.Count > 0)
                            RaiseSolrozoCAMError(GetErrorMessageText(errorMessageExportList).ToString());

                        trans.Save();
                    }

                    // Find tube welding base
                    IEnumerable<IEntity> tubeWeldingList = GetNestSetTubeList("TubeWelding", barGuid);

                    // Generate welding sheet
                    if (tubeWeldingList != null && tubeWeldingList.Count() > 0)
                    {
                        // The list is passed by ref so the call can append the sheet file names it
                        // writes into the workshop folder.
                        GeneratePdfFromTubeDrawing(context, workshopeTubeSheetPath, tubeWeldingList, ref workshopFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and is not rethrown. The caller
                // therefore gets a possibly partial list rather than an exception.
                ValvoNia.Base.Log.WriteLog(ex, "ExportWorkshopSheet", "", false);
            }
            return workshopFileName;
        }

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            return false;
        }

        /// <summary>
        /// Resolves the machine in two steps: first the cutting machine by name, then the 3D
        /// machine by that machine's Id. If the second step fails, cuttingMachine is still set but
        /// cut3DMachine is null and the result is false.
        /// </summary>
        private bool GetMachine(string machineName,
           out SolrozoCamCuttingMachine cuttingMachine, out ICut3DMachine cut3DMachine)
        {
            cut3DMachine = null;

            // Search cut machine by name
            SolrozoCam3DCuttingMachineManager cuttingMachineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
            cuttingMachine = cuttingMachineManager.GetCutMachine(machineName);

            if (cuttingMachine == null)
            {
                RaiseSolrozoCAMError("No machine found for machine: " + machineName);
                // Returning false stops machine setup; the caller is told the reason through
                // RaiseSolrozoCAMError.
                return false;
            }

            // Cut3DMachine
            cut3DMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCut3DMachine(cuttingMachine.Id));

            if (cut3DMachine == null)
            {
                // This message names the machine by its DefaultValue, not by the name that was
                // passed in.
                RaiseSolrozoCAMError("No cut 3D machine found for machine: " + cuttingMachine.DefaultValue);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the first cell entity whose PInteger0 equals the Tube object type and whose
        /// PEntityId equals the machine Id. If several entities match, the one that comes first in
        /// the list wins.
        /// </summary>
        private bool GetSawCondition(IContext context, SolrozoCamCuttingMachine cuttingMachine, out IEntity tubeCondition)
        {
            tubeCondition = null;

            /// Condition cutting
            IEnumerable<IEntity> conditionList = MachineManager.GetCut3DCellEntityList(context);

            // Find condition for tube type
            tubeCondition = conditionList.FirstOrDefault((condition) => condition.PInteger0 == (int)Actcut.ActcutModelHelper.CamObjectType.Tube && condition.PEntityId == cuttingMachine.Id);

            if (tubeCondition == null)
            {
                RaiseSolrozoCAMError("Tube cutting not found for machine: " + cuttingMachine.DefaultValue + " cutting creation aborted.");
                return false;
            }
            return true;
        }

        #region Auto tooling

        /// <summary>
        /// An empty list returns false without calling the sync. Otherwise the sync result is
        /// returned whether or not errors were reported.
        /// </summary>
        private bool GenerateAutoTooling(IContext context, List<IEntity> tubeCuttingList)
        {
            IErrorMessageList errorMessageAutoList = null;
            bool autoToolingMachinableSyncResult = false;

            if (tubeCuttingList != null && tubeCuttingList.Count == 0)
            {
                return autoToolingMachinableSyncResult;
            }

            // Force auto tooling false by default
            TubeAutoToolingData tubeAutoToolingData = new TubeAutoToolingData() { Force = false };

            // Auto tooling sync tube
            autoToolingMachinableSyncResult = Actcut.TubeModelManagerUI.TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context, Actcut.ActcutModelHelper.CamObjectType.Tube, tubeCuttingList, tubeAutoToolingData, false, ref errorMessageAutoList);

            // Errors are only reported here. They do not change the returned sync result.
            if (errorMessageAutoList != null)
            {
                if (errorMessageAutoList.Count > 0)
                {
                    StringBuilder strBuilder = GetErrorMessageText(errorMessageAutoList);

                    RaiseSolrozoCAMError(strBuilder.ToString());
                }
            }
            return autoToolingMachinableSyncResult;
        }

        /// <summary>
        /// Groups the messages by text and counts each group. For example, three "X" errors and one
        /// "Y" error give a leading newline followed by the lines "3 : X" and "1 : Y".
        /// </summary>
        private static StringBuilder GetErrorMessageText(global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList)
        {
            var errorMessageHeaderGroupDictionnary = errorMessageList.GroupBy(x => x.Message).ToDictionary(id => id.Key, i => i.Count());

            // The builder's initial content is a newline, so the message block starts on its own
            // line when appended to other text.
            StringBuilder strBuilder = new StringBuilder(Environment.NewLine);

            foreach (var errorMessage in errorMessageHeaderGroupDictionnary)
            {
                strBuilder.AppendLine(string.Format("{0} : {1}", errorMessage.Value, errorMessage.Key));
            }

            return strBuilder;
        }
        #endregion

        #region To produce reference

        /// <summary>
        /// Creates one to-produce tube reference per nest part whose Guid parses as a long, using
        /// the part's Quantity cast to long. The method always returns true.
        /// </summary>
        private bool CreateToProduceReferences(IContext context, MaterialData materialData, out List<IEntity> toProduceReferenceList)
        {
            toProduceReferenceList = new List<IEntity>();
            int partIndex = 1;

            foreach (NestPart nestPart in materialData.NestParts)
            {
                // Parts whose Guid is not numeric are skipped without a message and do not advance
                // partIndex. For example, with three parts where the second is non-numeric, the
                // progress messages read "1/3" and "2/3".
                if (long.TryParse(nestPart.Guid, out long referenceId))
                {
                    // Reference of the nest part
                    IEntity referenceEntity = context.EntityManager.GetEntity(referenceId, "_REFERENCE");
                    if (referenceEntity == null)
                    {
                        RaiseSolrozoCAMError(string.Format("Reference {0} not found for {1}", referenceId, materialData.WsName));
                    }

                    // Create to produce reference
                    IEntity toProduceReference = EntityCreationHelper.CreateToProduceReferenceTube(context, referenceEntity, (long)nestPart.Quantity);
                    // Created references are filled from the nest part, saved and collected. A
                    // creation that returns null only produces a progress message and is not added
                    // to the list.
                    if (toProduceReference != null)
                    {
                        FillNestPart(nestPart, toProduceReference, encoder);
                        toProduceReference.Save();
                        toProduceReferenceList.Add(toProduceReference);
                        RaiseSolrozoMessageEvent(string.Format("{0}/{1} : {2}", partIndex, materialData.NestParts.Count, toProduceReference.DefaultValue));
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(string.Format("{0}/{1} : {2}", partIndex, materialData.NestParts.Count, ValvoNia.Base.Traduction.TradWord("Reference not created")));
                    }
                    partIndex++;
                }
            }
            return true;
        }
        #endregion

        #region Material manager
        /// <summary>
        /// Finds the material entity by grade and thickness, then asks the 3D machine for that
        /// material's default condition. The result is true only when a condition was found.
        /// </summary>
        private bool GetMaterialCondition(ICut3DMachine cut3DMachine, MaterialData materialData, out IEntity materialCondition)
        {
            materialCondition = null;

            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var solrozoCamMaterial = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
            IEntity materialEntity = solrozoCamMaterial == null ? null : SolrozoCamHelper.ToEntity(solrozoCamMaterial);

            if (materialEntity != null)
            {
                try
                {
                    materialCondition = cut3DMachine.Cut3DMachineInfo.GetDefaultCondition(materialEntity);
                }
                catch
                {
                    // If the first lookup throws, the machine info is initialised with the context
                    // and machine entity and the lookup is tried once more. An exception on this
                    // second try is not caught here.
                    cut3DMachine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), cut3DMachine.MachineEntity);
                    materialCondition = cut3DMachine.Cut3DMachineInfo.GetDefaultCondition(materialEntity);
                }
            }
            return materialCondition != null;
        }
        #endregion
    }
}
