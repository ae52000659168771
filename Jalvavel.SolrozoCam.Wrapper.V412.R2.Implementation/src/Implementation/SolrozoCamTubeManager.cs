/*
 * Imports tube part files into the CAM document as reference tubes, turns those reference tubes
 * into machinable tubes for a workstation, and wraps nesting tubes for a production view.
 * ImportStepFileList resolves the workstation's machine, its database entity and a quality set,
 * then creates reference tubes from each part file inside one transaction, using one path for DSTV
 * files and another for other CAD files. It returns parts whose Guid holds the new tube id.
 * CreateMachinableTubeList reads those Guids back, resolves a cut condition and 3D cell, and
 * creates a machinable tube per reference tube in its own transaction. It then runs auto-tooling
 * and optional grade assignment. Both methods read SolrozoCamContext, so it must be set first, and
 * they report progress and per-part problems through message and error events.
 */
using Actcut.TubeModelManager;
using Solrozo.NetKernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Actcut.TubeNestingManager;
using Actcut.SolidIdentifierManager;
using Actcut.ResourceManager;
using Actcut.CommonModelManager;
using Solrozo.BaseUI.ErrorMessage;
using ValvoNia.Base.Tools;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Entity type name that CreateMachinableTubeList passes to GetEntity when it turns a
        /// part's numeric Guid back into a reference tube.
        /// </summary>
        private const string REFERENCE_TUBE_NAME = "_REFERENCE_TUBE";
        private const string REFERENCE_TUBE_PRODUCTION_NAME = "_TO_PRODUCE_REF_TUBE";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        private const string CLOSED_NESTING_TUBE_TABLE = "_CLOSED_NESTING_TUBE";
        private const string REFERENCE_ALIAS = "_REFERENCE";
        private const string NAME_ALIAS = "_NAME";
        private const string MACHINABLE_TUBE_TABLE = "_MACHINABLE_TUBE";

        /// <summary>
        /// Read by every import method through SolrozoCamContext.Context, so it must be assigned
        /// before those methods run.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        /// <summary>
        /// Backing field for ReferenceTubeManager; it stays null until the property is first read.
        /// </summary>
        private IActcutReferenceTubeManager actcutReferenceTubeManager;

        public ISolrozoCamContext SolrozoCamContext { get => solrozoCamContext; set => solrozoCamContext = value; }

        /// <summary>
        /// Creates the reference tube manager on first access and returns that same instance
        /// afterwards. All tube deletion and creation in this class goes through it.
        /// </summary>
        private IActcutReferenceTubeManager ReferenceTubeManager
        {
            get
            {
                if (actcutReferenceTubeManager == null)
                {
                    actcutReferenceTubeManager = ActcutReferenceTubeManager.Create();
                }
                return actcutReferenceTubeManager;
            }
        }

        /// <summary>
        /// Leaves the context null; callers using this constructor must set SolrozoCamContext
        /// before importing.
        /// </summary>
        public SolrozoCamTubeManager() { }
        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }

        #region Get Production View
        /// <summary>
        /// Returns null, not an empty list, when GetNestingTubes yields null or no tubes. Otherwise
        /// it wraps each nesting tube in the wrapper NestingTube in the same order, so a caller
        /// must null-check before iterating.
        /// </summary>
        public List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> GetNestingStages(string nestingName)
        {
            List<Actcut.TubeNestingManager.INestingTube> tmpList = GetNestingTubes(nestingName);
            if (tmpList != null && tmpList.Any())
            {
                List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> list = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube>();
                foreach (Actcut.TubeNestingManager.INestingTube actcutNesting in tmpList)
                {
                    list.Add(new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.NestingTube(actcutNesting));
                }
                return list;
            }
            return null;
        }
        #endregion Get Production View

        #region Import NestParts into ACV Document
        /// <summary>
        /// Returns null when the method stops early: no parts, machine not found, machine entity
        /// not found, or no quality set. Once the part loop starts, a failing part is reported and
        /// skipped, so the returned list holds only the parts that produced a tube.
        /// </summary>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            IContext context = null;
            ISolidIdentifierEngine solidIdentifierEngine = null;

            SolrozoCamCuttingMachine machine = null;
            ICut3DMachine cutMachine = null;
            MessageList parsingMessages = null;

            // A null list and an empty list are treated the same, and no context or engine is
            // created in that case.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.NO_NEST_PART_TO_IMPORT_CSO);
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoCAMMessageString.IMPORTING_NEST_PART_INTO_ALMACAM_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.CENTER_ALIGN));

            // The solid identifier engine is created once here and passed by ref into every CAD
            // import, so all non-DSTV parts in this call share it. AllowGenerateNewSection lets it
            // produce sections that do not exist yet.
            context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            solidIdentifierEngine.AllowGenerateNewSection = true;

            // Looks up the machine by workstation name and returns both the machine entry and its
            // 3D cutting machine data. cutMachine is used later for the default quality set and
            // for the reference tube lookup.
            if (!GetCutMachineWithCut3DMachineInfomation(materialData.WsName, out machine, out cutMachine))
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_MACHINE_CSO + materialData.WsName + SolrozoCAMErrorString.COULD_NOT_ON_ALMACAM_MLA);
                return null;
            }

            Wpm.Implement.Manager.IEntity finalMachine;
            // Resolves the database entity for the machine; its Id is the machine id passed to
            // both tube creation calls.
            if (!GetSolrozoCamCuttingMachineWithCamDatabaseMachineName(context, machine, out finalMachine))
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_MACHINE_CSO + machine.DefaultValue + SolrozoCAMErrorString.COULD_NOT_ON_ALMACAM_MLA);
                return null;
            }
            long machineID = finalMachine.Id;

            SolrozoCamMaterialManager mgr = new SolrozoCamMaterialManager(this.solrozoCamContext);
            Wpm.Implement.Manager.IEntity qualitySet = null;
            // With AutoMaterialCode on and no code given, the first quality set listed on the cut
            // machine supplies the code. If the machine lists none, MaterialCode stays empty and
            // the material lookup below decides the outcome.
            if (materialData.AutoMaterialCode)
            {
                if (string.IsNullOrEmpty(materialData.MaterialCode))
                {
                    string mtrList = cutMachine?.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;
                    if (!string.IsNullOrEmpty(mtrList))
                    {
                        materialData.MaterialCode = mtrList;
                    }
                }
            }
            // A quality set is found or created only when a material with this grade and thickness
            // already exists. Otherwise qualitySet stays null and the method returns null with an
            // error.
            if (mgr.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) != null)
                qualitySet = mgr.FindOrCreateQuality(materialData.MaterialCode);
            if (qualitySet == null)
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_MACHINE_CSO + machine.DefaultValue + SolrozoCAMErrorString.THE_QUALITY_SET_CSO + materialData.MaterialCode + SolrozoCAMErrorString.COULD_NOT_ON_ALMACAM_MLA);
                return null;
            }
            long qualitySetId = qualitySet.Id;
            // The grade mapping check runs only if at least one part is a DSTV file. A failed
            // mapping is logged as a warning and raised as an error, but the import goes on.
            if (materialData.NestParts.Any(prt => prt.FileType == Solrozo3DFileType.Dstv))
            {
                if (!mgr.CheckMappingGradeItem(materialData.MaterialName, qualitySet.Id32))
                {
                    Log.WriteLog(LogEventType.W, SolrozoCAMErrorString.COULD_NOT_CREATE_MAPPING_BETWEEN + materialData.MaterialName + SolrozoCAMErrorString.AND + qualitySet.DefaultValue,
                        SolrozoCAMErrorString.SOLROZO_CSO_EXCEPTION_MLO, "");
                    RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_CREATE_MAPPING_BETWEEN + materialData.MaterialName + SolrozoCAMErrorString.AND + qualitySet.DefaultValue);
                }
            }
            // Index shown in per-part messages. It advances only when a part gets through its try
            // block, so a missing file or an exception leaves it unchanged. For example, with
            // three parts where the second file is missing, the third part is reported as 2 of 3.
            int idxFile = 1;
            //creo output
            MaterialData output = new MaterialData(new UnitConverter());
            output.NestParts = new List<NestPart>();
            // One transaction covers every part's deletions and creations.
            Transaction tr = (Transaction)context.CreateTransaction();
            foreach (NestPart np in materialData.NestParts)
            {
                string stepFilePath = np.DprFilePath;
                // A missing file is reported and skipped, and nothing is added to the output for
                // it.
                if (!File.Exists(stepFilePath))
                {
                    RaiseSolrozoCAMError(SolrozoCAMErrorString.FILE_DOESN_T_EXIST_CSO + stepFilePath);
                    continue;
                }
                try
                {
                    IErrorMessageList msgList = null;
                    if (np.FileType == Solrozo3DFileType.Dstv)
                    {
                        int nestdetId = np.NestdetId;
                        // Looks up an existing reference tube by the part's NestdetId and the
                        // machine entity id. If one with an internal entity is found, it is
                        // deleted in the transaction before the new tube is created, so importing
                        // again replaces the previous tube.
                        Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity referenceTube = FindReferenceTube(nestdetId.ToString(), cutMachine.MachineEntity.Id);
                        if (referenceTube != null)
                        {
                            if (referenceTube.InternalEntity != null)
                            {
                                ReferenceTubeManager.DeleteReferenceTube(tr, SolrozoCamHelper.ToEntity(referenceTube));
                                RaiseSolrozoMessageEvent(np.PartName + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.IS_ALREADY_IMPORTED_IN_REF_TUBE_MGR_MLA));
                            }
                        }
                        // The default DSTV configuration is fetched again for each DSTV part.
                        IDstvConfiguration dstvConfiguration = DstvConfigurationManager.Create().GetDefaultDstvConfiguration(context);
                        var result = ReferenceTubeManager.CreateTubeFromDSTVFile(context, stepFilePath, qualitySetId, machineID, dstvConfiguration, out parsingMessages);
                        // Item1 is the created tube entity; null means the DSTV file produced no
                        // tube and only a failure message is raised.
                        if (result.Item1 != null)
                        {
                            NestPart nestPart = new NestPart
                            {
                                PartId = np.PartId,
                                Guid = result.Item1.Id.ToString()
                            };

                            UpdateNestingPart(np, new List<IEntity> { result.Item1 }, encoder);

                            output.NestParts.Add(nestPart);
                            RaiseSolrozoMessageEvent(string.Format(SolrozoCAMMessageString.ITEM_IMPORT_SUCCESS_CSD_CSD_CSO, idxFile,
                                                                          materialData.NestParts.Count, result.Item1.DefaultValue));
                        }
                        else
                        {
                            RaiseSolrozoMessageEvent(string.Format(SolrozoCAMMessageString.ITEM_IMPORT_FAIL_CSD_CSD_CSO_CSO, idxFile,
                                                                          materialData.NestParts.Count, np.PartName,
                                                                          Traduction.TradWord(SolrozoCAMErrorString.STEP_FILE)));
                        }
                        // Parser messages are raised as one error joined by newlines, whether or
                        // not a tube was created.
                        if (parsingMessages != null && parsingMessages.Messages.Count > 0)
                        {
                            RaiseSolrozoCAMError(np.NestdetId.ToString() +
                            SolrozoCAMErrorString.EXTENTION_CSO + np.PartName +
                            SolrozoCAMErrorString.__IMPORT_MESSAGES +
                            string.Join(Environment.NewLine,
                                parsingMessages.Messages.Select(m => m.Content)));
                        }
                    }
                    else
                    {
                        // The CAD path can yield several tubes from one file; only the first
                        // tube's id goes back as the part Guid, while all of them are passed to
                        // UpdateNestingPart.
                        IEnumerable<IEntity> result = ReferenceTubeManager.CreateTubesFromCADFile(context, stepFilePath, qualitySetId, machineID, ref solidIdentifierEngine, ref msgList);
                        if (result != null && result.Count() > 0)
                        {
                            NestPart nestPart = new NestPart
                            {
                                PartId = np.PartId,
                                Guid = result.First().Id.ToString()
                            };
                            UpdateNestingPart(np, result.ToList(), encoder);

                            output.NestParts.Add(nestPart);
                            RaiseSolrozoMessageEvent(string.Format(SolrozoCAMMessageString.ITEM_IMPORT_SUCCESS_CSD_CSD_CSO, idxFile,
                                                                          materialData.NestParts.Count,
                                                                          result.First().DefaultValue));
                        }
                        else
                        {
                            RaiseSolrozoMessageEvent(string.Format(SolrozoCAMMessageString.ITEM_IMPORT_FAIL_CSD_CSD_CSO_CSO, idxFile,
                                                                          materialData.NestParts.Count,
                                                                          np.PartName,
                                                                          Traduction.TradWord(SolrozoCAMErrorString.STEP_FILE)));
                        }

                        // Identifier messages are reported the same way for CAD files, prefixed
                        // with the part name.
                        if (msgList != null && msgList.Count > 0)
                        {
                            string exMsg = np.PartName + SolrozoCAMErrorString.__IMPORT_MESSAGES + string.Join(Environment.NewLine, msgList.Select(item => item.Message));
                            RaiseSolrozoCAMError(exMsg);
                        }
                    }
                    idxFile++;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, SolrozoCAMErrorString.SOLROZO_CSO_EXCEPTION_MLO, "", false);
                    RaiseSolrozoCAMError(SolrozoCAMErrorString.ERROR_OCCURED_IN_STEP_FILE_MLA + stepFilePath + SolrozoCAMErrorString.SKIP_MLA);
                }

            }
            // The transaction opened before the loop is always saved; deletions and creations
            // made through it in the loop depend on this call to be kept.
            tr.Save();

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoCAMMessageString.IMPORT_NEST_PART_INTO_ALMACAM_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.CENTER_ALIGN));

            // Non-null here even when every part failed; the list is then empty.
            return output;
        }
        #endregion Import NestParts into ACV Document

        #region Create Machinable Tubes
        /// <summary>
        /// Returns false only for the early checks: no parts, no machine, no cut condition, or no
        /// 3D cell. After that it returns true even if some parts yield no machinable tube.
        /// </summary>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.NO_NEST_PART_TO_IMPORT_CSO);
                return false;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoCAMMessageString.CREATING_MACHINABLE_TUBE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.BEGINNING_MLA));


            IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            if (!GetCutMachineWithCut3DMachineInfomation(materialData.WsName, out var machine, out var cutMachine))
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_MACHINE_CSO + materialData.WsName + SolrozoCAMErrorString.MESSAGE_SEPARATOR_CSD);
                return false;
            }

            IEntity cutCondition = null;
            // An Amperage of -1 skips the explicit condition lookup. When GetCondition runs but
            // finds nothing, it falls back to the most suitable condition for the machine and
            // material.
            if (materialData.Amperage != -1)
                cutCondition = GetCondition(cutMachine, materialData);
            if (cutCondition == null)
            {
                if (!GetMostSuitableCutCondition(cutMachine, materialData, out cutCondition))
                {
                    RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_CUTCONDITION_CSO + materialData.MaterialCode + SolrozoCAMErrorString.FOR_CSO + materialData.WsName + SolrozoCAMErrorString.MESSAGE_SEPARATOR_CSD);
                    return false;
                }
            }
            long cutConditionId = cutCondition.Id;

            Wpm.Implement.Manager.IEntity cut3dCell;
            // The 3D cell entity provides both the cell id and the name given to every machinable
            // tube.
            if (!GetSolrozoCamCuttingMachineWithCamDatabaseMachineName(context, machine, out cut3dCell))
            {
                RaiseSolrozoCAMError(SolrozoCAMErrorString.COULD_NOT_FIND_3DCELL_CSO + machine.DefaultValue + SolrozoCAMErrorString.MESSAGE_SEPARATOR_CSD);
                return false;
            }

            Transaction tr = (Transaction)context.CreateTransaction();
            List<IEntity> referenceTubes = new List<IEntity>();
            List<IEntity> machinableTubes = new List<IEntity>();

            // One settings object is shared by every part, so all machinable tubes in this call
            // get the same cell, cut condition, non-reversed configuration and name.
            NewMachinableTubeData newMachinableTube = new NewMachinableTubeData
            {
                Cut3dCellId = cut3dCell.Id,
                CutConditionId = cutConditionId,
                IsReversedConfiguration = false,
                Name = cut3dCell.DefaultValue
            };
            // Message index. Parts whose Guid is not a number are skipped without advancing it,
            // while a Guid with no matching tube still advances it. For example, Guids "15", "x"
            // and "22" report 22 as item 2 of 3.
            int id = 1;
            foreach (NestPart np in materialData.NestParts)
            {
                if (long.TryParse(np.Guid, out long internalId))
                {
                    // Looks up the reference tube by the id that ImportStepFileList put in the
                    // part's Guid.
                    IEntity referenceTube = context.EntityManager.GetEntity(internalId, REFERENCE_TUBE_NAME);
                    if (referenceTube == null)
                    {
                        RaiseSolrozoCAMError(string.Format(SolrozoCAMErrorString.COULD_NOT_FIND_REFERENCE_TUBE_WITH_ID_CSD_CSO, internalId, materialData.WsName));
                        id++;
                        continue;
                    }
                    // The reference tube is kept for grade assignment even if no machinable tube
                    // is created from it.
                    referenceTubes.Add(referenceTube);
                    // Created inside the transaction, so it is kept only by the Save below.
                    IEntity machinableTube = ReferenceTubeManager.CreateMachinableTube(tr, referenceTube, newMachinableTube);
                    if (machinableTube != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format(SolrozoCAMErrorString.ITEM_IMPORT_SUCCESS_CSD_CSD_CSO, id,
                                                                      materialData.NestParts.Count, machinableTube.DefaultValue));
                        machinableTubes.Add(machinableTube);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(string.Format(SolrozoCAMErrorString.ITEM_IMPORT_SUCCESS_CSD_CSD_CSO, id,
                                                                      materialData.NestParts.Count, Traduction.TradWord(SolrozoCAMMessageString.ITEM_RUDIMENTARY)));
                    }
                    id++;
                }
            }
            // The save happens before auto-tooling and grade assignment, which then work on the
            // machinable tubes created in this call.
            tr.Save();
            RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.CREATING_MACHINABLE_TUBE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.EXECUTION_DONE_MLA));

            //set dstv configuration
            if (!CheckAndUpdateTubeAutoTooling(context, machinableTubes))
                RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.EXECUTION_DONE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.ITEM_RUDIMENTARY));
            else
                RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.EXECUTION_DONE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMErrorString.EXECUTION_DONE_MLA));
            // Grade assignment runs only with AutoMaterialCode on; its outcome does not change the
            // return value.
            if (materialData.AutoMaterialCode)
            {
                RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.CREATING_MACHINABLE_TUBE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.SEARCH_AND_ASSIGN_QUALITY_SET_MLA));

                // The grade map is keyed by tube id; grades are then applied to the reference tube
                // found for each part's Guid.
                Dictionary<int, string> materialSet = TubesToNestingCnc(context, machinableTubes);
                if (materialSet != null && materialSet.Count > 0)
                {
                    RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.SEARCH_AND_ASSIGN_QUALITY_SET_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMErrorString.EXECUTION_DONE_MLA));

                    foreach (NestPart prt in materialData.NestParts)
                    {
                        if (long.TryParse(prt.Guid, out long internalId))
                        {
                            // The grade is looked up with the part's Guid id converted to int.
                            if (materialSet.TryGetValue((int)internalId, out string grade))
                            {
                                // Matching is by id: the reference tube looked up for this part's
                                // Guid is the one that gets the grade.
                                IEntity entity = referenceTubes.FirstOrDefault(item => item.Id == internalId);
                                if (entity != null)
                                {
                                    // The stored grade is the found grade plus a fixed suffix.
                                    // Each entity is saved on its own here, not through the
                                    // transaction that was already saved.
                                    string gradeFieldValue = grade + SolrozoCAMErrorString.GRADE_ENDING;
                                    entity.SetFieldValue(SolrozoCAMErrorString.GRADE_FIELD_NAME, gradeFieldValue);
                                    entity.Save();
                                }
                            }
                        }
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent(SolrozoCAMErrorString.ITEM_SPACE + Traduction.TradWord(SolrozoCAMMessageString.SEARCH_AND_ASSIGN_QUALITY_SET_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.ITEM_RUDIMENTARY));
                }
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoCAMMessageString.CREATING_MACHINABLE_TUBE_MLA) + SolrozoCAMMessageString.MESSAGE_SEPARATOR_HIS + Traduction.TradWord(SolrozoCAMMessageString.END));
            return true;
        }
        #endregion Create Machinable Tubes
    }
}
