/*
 * Imports CAD or DSTV files as reference tubes, turns reference tubes into machinable tubes on a
 * cutting machine, and wraps the tubes of a named nesting. Progress and problems are reported
 * through message and error events rather than thrown. ImportStepFileList resolves the machine, a
 * reference cutting entity and a material quality, then creates reference tubes file by file in
 * one transaction. It returns a MaterialData whose NestParts carry each new tube id as a Guid
 * string. CreateMachinableTubeList parses Guid strings of that shape, loads the reference tubes
 * and builds machinable tubes with one shared cut condition, then syncs tooling and can write
 * grade names back. Both import methods read SolrozoCamContext and the lazily created reference
 * tube manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using Wpm.Implement.Manager;
using Actcut.CommonModelManager;
using Solrozo.NetKernel;
using CHAR = System.String;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region tag_Class_Private_Members

        #region tag_Detail_Private_Members

        /// <summary>
        /// Supplies the Context used by both import methods; it is dereferenced without a null
        /// check, so it must be set through the constructor or the property before either method is
        /// called.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        internal const String EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const String EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        private const String ClosedNestingTubeSuffix = "_CLOSED_NESTING_TUBE";
        private const String ReferenceTubeSuffix = "_REFERENCE_TUBE";
        private const String ProduceRefTubeSuffix = "_TO_PRODUCE_REF_TUBE";
        /// <summary>
        /// Field read from each reference tube to match it against a nest part Guid during
        /// automatic material selection.
        /// </summary>
        private const String ReferenceSuffix = "_REFERENCE";
        /// <summary>
        /// Field that receives the grade name written back to a matched reference tube.
        /// </summary>
        private const String NameSuffix = "_NAME";
        private const String MachinableTubeSuffix = "_MACHINABLE_TUBE";
        #endregion

        #endregion

        #region tag_Class_Properties

        public ISolrozoCamContext SolrozoCamContext { get => solrozoCamContext; set => solrozoCamContext = value; }

        #endregion

        #region tag_Class_Contructor

        public SolrozoCamTubeManager()
        {
        }

        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }

        #endregion

        #region Tube Managers

        /// <summary>
        /// Returns null, not an empty list, when LoadNestingTubes gives null or no items; otherwise
        /// each tube is wrapped in a NestingTube in the same order.
        /// </summary>
        public List<INestingTube> GetNestingStages(CHAR nestingName)
        {
            List<Actcut.TubeNestingManager.INestingTube> listTubeNesting = LoadNestingTubes(nestingName);

            if (listTubeNesting != null && listTubeNesting.Any())
            {
                List<INestingTube> listTubeNestingObject = new List<INestingTube>();
                foreach (Actcut.TubeNestingManager.INestingTube item in listTubeNesting)
                {
                    listTubeNestingObject.Add(new NestingTube(item));
                }

                return listTubeNestingObject;
            }
            else
            {
                return null;
            }
        }

        private IActcutReferenceTubeManager referenceTubeManager;
        /// <summary>
        /// Created on first access and then reused by every later call on this instance.
        /// </summary>
        private IActcutReferenceTubeManager ReferenceTubeManager => referenceTubeManager ?? ( referenceTubeManager = ActcutReferenceTubeManager.Create() );
        /// <summary>
        /// Returns null on an empty part list, a missing machine, a missing reference entity or a
        /// missing quality; after that, per-file failures are reported and skipped and only
        /// successfully created parts appear in the result.
        /// </summary>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            //Check input parameter
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError("ImportStepFileList: No file to import !!!");
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord("Import") + "  -  " + Traduction.TradWord("In Progress"));

            var context = solrozoCamContext.Context.ToContext();
            // One engine is configured here and passed by ref to every CAD import in the loop, so
            // whatever the call leaves in that variable is handed to the next file.
            ISolidIdentifierEngine solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            solidIdentifierEngine.AllowGenerateNewSection = true;


            //Get Solrozo Cam Machine
            SolrozoCamCuttingMachine solrozoCamTubeMachine;
            ICut3DMachine cut3DMachine;
            // Yields both the wrapper machine and its Cut3D machine; the latter supplies the
            // running quality set and the machine entity id used later for DSTV lookups.
            if (!ResolveCuttingMachine(materialData.WsName, out solrozoCamTubeMachine, out cut3DMachine))
            {
                RaiseSolrozoCAMError("ImportStepFileList: Compatible Machine not found in SolrozoCam : '" + materialData.WsName + "'" + "!!!");
                return null;
            }


            IEntity refTube;
            // The found entity's id becomes the reference id for every tube created in the loop.
            if (!FindCuttingEntity(context, solrozoCamTubeMachine, out refTube))
            {
                RaiseSolrozoCAMError("ImportStepFileList: Reference tube not found in SolrozoCam : '" + solrozoCamTubeMachine.DefaultValue + "'" + "!!!");
                return null;
            }
            var refTubeId = refTube.Id;

            IEntity quality = null;

            #region Automatic Selection of Material

            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(solrozoCamContext);

            // An explicit MaterialCode is never replaced; if the machine has no quality set entry
            // the code stays empty and is passed to the lookup below as is.
            if (materialData.AutoMaterialCode)
            {
                if (string.IsNullOrEmpty(materialData.MaterialCode))
                {
                    // Take the PPM code running on the machine if there is one
                    var runningOnMachineGradeName = cut3DMachine?.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;
                    if (!string.IsNullOrEmpty(runningOnMachineGradeName))
                    {
                        materialData.MaterialCode = runningOnMachineGradeName;
                    }
                }
            }

            // A quality is found or created only when a material matches both grade and thickness,
            // so a grade known at another thickness still ends in the error below.
            if (solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) != null)
            {
                quality = solrozoCamMaterialManager.FindOrCreateQuality(materialData.MaterialCode);
            }

            if (quality == null)
            {
                RaiseSolrozoCAMError("ImportStepFileList: Compatible Material Code not found in SolrozoCam : '" + solrozoCamTubeMachine.DefaultValue + ": " + materialData.MaterialCode + "'" + "!!!");
                return null;
            }

            var qualityId = quality.Id;

            // The grade mapping is checked only when at least one part is DSTV; a missing mapping
            // is logged and reported but the import still continues.
            if (materialData.NestParts.Any(prt => prt.FileType == Solrozo3DFileType.Dstv))
            {
                if (!solrozoCamMaterialManager.CheckMappingGradeItem(materialData.MaterialName, quality.Id32))
                {
                    Log.WriteLog(LogEventType.Debug, $"Grade '{materialData.MaterialName}' not mapped with item '{quality.DefaultValue}'", "ImportStepFileList", "");
                    RaiseSolrozoCAMError($"Grade '{materialData.MaterialName}' not mapped with item '{quality.DefaultValue}'");
                }
            }

            #endregion

            //Import all files 
            int nbrFile = 1;
            // Each entry keeps the input PartId and stores the id of the first created tube as its
            // Guid.
            var returninfo = new MaterialData(new UnitConverter());
            returninfo.NestParts = new List<NestPart>();
            // One transaction spans all files, so the deletions of old DSTV reference tubes are
            // committed together by the Save after the loop.
            var transaction = context.CreateTransaction();
            MessageList messageList = null;

            //Loop on all files
            foreach (NestPart np in materialData.NestParts)
            {
                var path = np.DprFilePath;
                // A missing file is skipped without advancing nbrFile; with three parts and the
                // second missing, progress shows "1/3" and then "2/3" for the third.
                if (!System.IO.File.Exists(path))
                {
                    RaiseSolrozoCAMError("Import: file not found '" + path);
                    continue;
                }
                //Manage exception
                try
                {
                    IErrorMessageList errorList = null;

                    if (np.FileType == Solrozo3DFileType.Dstv)
                    {
                        var nestdetId = np.NestdetId;
                        // An existing reference tube for the same NestdetId on this machine is
                        // deleted first, so importing the same DSTV part again replaces it instead
                        // of adding a second tube.
                        var oldRefTube = FindReferenceTube(nestdetId.ToString(), cut3DMachine.MachineEntity.Id);
                        if (oldRefTube != null && oldRefTube.InternalEntity != null)
                        {
                            ReferenceTubeManager.DeleteReferenceTube(transaction, oldRefTube.ToEntity());
                            RaiseSolrozoMessageEvent(np.PartName + "  -  " + Traduction.TradWord("Deleted"));
                        }
                        var dstvConfiguration = DstvConfigurationManager.Create().GetDefaultDstvConfiguration(context);
                        // Only Item1 of the returned tuple is used; messageList is reassigned by
                        // each call, so warnings from an earlier file do not carry over.
                        var tuple = ReferenceTubeManager.CreateTubeFromDSTVFile(context, path, qualityId, refTubeId, dstvConfiguration, out messageList);
                        var tube = tuple.Item1;
                        if (tube != null)
                        {
                            var refTubeObject1 = new NestPart
                            {
                                PartId = np.PartId,
                                Guid = tube.Id.ToString()
                            };

                            // The source part and the created tube are handed to SaveNestParts
                            // before the part is added to the result.
                            SaveNestParts(np, new List<IEntity> { tube }, encoder);
                            returninfo.NestParts.Add(refTubeObject1);
                            RaiseSolrozoMessageEvent($"{nbrFile}/{materialData.NestParts.Count} - {tube.DefaultValue}");
                        }
                        else { RaiseSolrozoMessageEvent(nbrFile + "/" + materialData.NestParts.Count + " - " + np.PartName + ": " + Traduction.TradWord("Not Created")); }

                        //error management
                        if (messageList != null && messageList.Messages.Count > 0)
                        {
                            // For NestdetId 12 and part BEAM1 this gives "12 : BEAM1     Warning
                            // for : " followed by each message on its own line.
                            string s = np.NestdetId + " : " + np.PartName + "     Warning for : " + string.Join(Environment.NewLine, messageList.Messages.Select(m => m.Content));
                            RaiseSolrozoCAMError(s);
                        }
                    }
                    else
                    {
                        // A CAD file can yield several tubes; all of them are saved, but only the
                        // first one's id and name are reported.
                        var listTube1 = ReferenceTubeManager.CreateTubesFromCADFile(context, path, qualityId, refTubeId, ref solidIdentifierEngine, ref errorList);
                        if (listTube1 != null && listTube1.Count() > 0)
                        {
                            NestPart refTubeObject1 = new NestPart
                            {
                                PartId = np.PartId,
                                Guid = listTube1.First().Id.ToString()
                            };

                            SaveNestParts(np, listTube1.ToList(), encoder);
                            returninfo.NestParts.Add(refTubeObject1);

                            RaiseSolrozoMessageEvent(nbrFile + "/" + materialData.NestParts.Count + " - " + listTube1.First().DefaultValue);
                        }
                        else
                        {
                            RaiseSolrozoMessageEvent(nbrFile + "/" + materialData.NestParts.Count + " - " + np.PartName + ": " + Traduction.TradWord("Not Created"));
                        }
                        //error management
                        if (errorList != null && errorList.Count > 0)
                        {
                            string s = np.PartName + "     Warning for : " + string.Join(Environment.NewLine, errorList.Select(item => item.Message));
                            RaiseSolrozoCAMError(s);
                        }

                    }
                    nbrFile++;
                }
                catch (Exception ex)
                {
                    // Catching per file lets the remaining files import; the failing file does not
                    // advance nbrFile.
                    Log.WriteLog(ex, "ImportStepFileList", "", false);
                    RaiseSolrozoCAMError("ImportStepFileList: Import of '" + path + "' has failed !!!");
                }
            }

            // The shared transaction is saved in every mode, so the deletions of old DSTV
            // reference tubes made through it are kept.
            transaction.Save();

            RaiseSolrozoMessageEvent(Traduction.TradWord("Import") + "  -  " + Traduction.TradWord("Terminated"));
            return returninfo;
        }

        /// <summary>
        /// Returns false only from the early checks; once the loop runs it returns true even if no
        /// machinable tube was created.
        /// </summary>
        public Boolean CreateMachinableTubeList(MaterialData materialData)
        {
            Boolean returnOk = false;
            //Check input parameter
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError("CreateMachinableTubeList: No file to import !!!");
                return returnOk;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Tube edition") + "  -  " + Traduction.TradWord("In Progress"));

            var context = solrozoCamContext.Context.ToContext();
            SolrozoCamCuttingMachine solrozoCamTubeMachine;
            ICut3DMachine cut3DMachine;

            //Get Solrozo Cam Machine
            if (!ResolveCuttingMachine(materialData.WsName, out solrozoCamTubeMachine, out cut3DMachine))
            {
                RaiseSolrozoCAMError("CreateMachinableTubeList: Compatible Machine not found in SolrozoCam : '" + materialData.WsName + "'" + "!!!");
                return returnOk;
            }
            //Get Solrozo Cam Material
            IEntity quality = null;

            // An Amperage of -1 skips the amperage lookup; any other value tries it first and
            // falls back to the default condition when it yields null.
            if (materialData.Amperage != -1)
            {
                quality = FindConditionByAmperage(cut3DMachine, materialData);
            }

            if (quality == null)
            {
                if (!FindDefaultCondition(cut3DMachine, materialData, out quality))
                {
                    RaiseSolrozoCAMError("CreateMachinableTubeList: Compatible Material not found in SolrozoCam : '" + materialData.MaterialCode + "' and '" + materialData.WsName + "'" + "!!!");
                    return returnOk;
                }
            }
            var qualityId = quality.Id;

            //Get code CAd
            IEntity codeCad;
            // Uses the same lookup as the reference entity in ImportStepFileList; here the entity
            // provides the Cut3D cell id and the tube name.
            if (!FindCuttingEntity(context, solrozoCamTubeMachine, out codeCad))
            {
                RaiseSolrozoCAMError("CreateMachinableTubeList: Compatible 'Code CAD' not found in SolrozoCam : '" + solrozoCamTubeMachine.DefaultValue + "'" + "!!!");
                return returnOk;
            }

            //Start transaction
            var transaction = context.CreateTransaction();

            //Create new machinableTube objet
            List<IEntity> entityList = new List<IEntity>();
            int nbrFile = 1;
            // One data object is shared by every tube, so all machinable tubes get the same cell,
            // cut condition and name, and none is reversed.
            var data = new NewMachinableTubeData()
            {
                Cut3dCellId = codeCad.Id,
                CutConditionId = qualityId,
                IsReversedConfiguration = false,
                Name = codeCad.DefaultValue,
            };
            //Loop on all files
            List<IEntity> refTubeList = new List<IEntity>();
            foreach (NestPart nestPart in materialData.NestParts)
            {
                // A non-numeric Guid is skipped without advancing the counter, whereas an unknown
                // id below is reported and does advance it.
                if (!long.TryParse(nestPart.Guid, out long entityIdReference))
                {
                    continue;
                }

                //Get entity reference
                var entityReferenceTube = context.EntityManager.GetEntity(entityIdReference, "ReferenceTube");
                if (entityReferenceTube == null)
                {
                    RaiseSolrozoCAMError($"Reference Tube not found {entityIdReference} in {materialData.WsName}");
                    nbrFile++;
                    continue;
                }
                // The reference tube is kept for grade assignment even if creating its machinable
                // tube fails.
                refTubeList.Add(entityReferenceTube);
                //Create Tube
                var tubeEntity = ReferenceTubeManager.CreateMachinableTube(transaction, entityReferenceTube, data);

                if (tubeEntity != null)
                {
                    RaiseSolrozoMessageEvent(nbrFile + "/" + materialData.NestParts.Count + " - " + tubeEntity.DefaultValue);

                    entityList.Add(tubeEntity);
                }
                else
                {
                    RaiseSolrozoMessageEvent(nbrFile + "/" + materialData.NestParts.Count + " - " + Traduction.TradWord("Not Created"));
                }
                nbrFile++;
            }

            returnOk = true;

            // The tubes are committed before SyncAutoTooling runs on them; a failed sync changes
            // only the message, not the returned value.
            transaction.Save();
            RaiseSolrozoMessageEvent(Traduction.TradWord("Tube edition") + "  -  " + Traduction.TradWord("Create Transfer Tables"));
            if (SyncAutoTooling(context, entityList))
                RaiseSolrozoMessageEvent(Traduction.TradWord("Create Transfer Tables") + "  -  " + Traduction.TradWord("Terminated"));
            else
                RaiseSolrozoMessageEvent(Traduction.TradWord("Create Transfer Tables") + "  -  " + Traduction.TradWord("Not Created"));


            #region Automatic Selection of Material
            if (materialData.AutoMaterialCode)
            {
                RaiseSolrozoMessageEvent(Traduction.TradWord("Tube edition") + "  -  " + Traduction.TradWord("Automatic Material Selection"));

                //Try to find material
                var dicQuality = CollectTubeFileNames(context, entityList);

                if (dicQuality != null && dicQuality.Count > 0)
                {
                    RaiseSolrozoMessageEvent(Traduction.TradWord("Material Affectation") + "  -  " + Traduction.TradWord("Begin"));

                    foreach (NestPart nestPart in materialData.NestParts)
                    {
                        // Filter the item if nestPart guid is not a number
                        if (!long.TryParse(nestPart.Guid, out var nestPartGuid))
                        {
                            continue;
                        }

                        // The parsed Guid is narrowed to int to match the dictionary key; for
                        // example, Guid "1234" looks up key 1234.
                        if (!dicQuality.TryGetValue((int) nestPartGuid, out string gradeName))
                        {
                            continue;
                        }
                        // The match is a string comparison between the tube's reference field and
                        // the Guid text.
                        var refTube = refTubeList.FirstOrDefault(etty => etty.GetFieldValueInFile(ReferenceSuffix) == nestPart.Guid);
                        if (refTube != null)
                        {
                            // A grade of "S235" is stored as "S235;-1".
                            var value = gradeName + ";-1";
                            refTube.SetFieldValue(NameSuffix, value);
                            // Saved directly on the entity after the transaction has already been
                            // saved, so each write is kept independently.
                            refTube.Save();
                        }
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent($"{Traduction.TradWord("Material Affectation")}  -  {Traduction.TradWord("Not Created")}");
                }
            }
            #endregion
            RaiseSolrozoMessageEvent(Traduction.TradWord("Tube edition") + "  -  " + Traduction.TradWord("Terminated"));
            return returnOk;
        }
        #endregion
    }
}
