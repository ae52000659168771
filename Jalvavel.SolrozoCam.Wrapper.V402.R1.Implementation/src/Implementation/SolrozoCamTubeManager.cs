/*
 * Drives the tube nesting library from the wrapper's part and stock data. ImportStepFileList turns
 * CAD files into reference tubes and returns parts whose Guid holds the first created tube's id.
 * CreateMachinableTubeList and CreateNestingTubeBatchOrder turn those parts into tubes to produce
 * and machinable tubes, run a batch nesting over the stock bars, and write the cutting files into
 * a workshop folder under the temp root. The resulting nestings are then read back by reflection
 * into PlateNesting, PnNestResult and PnPosition objects. Other members find reference tubes or
 * delete nestings, reference tubes and bars. Every member gets its database context from
 * solrozoCamContext and reports progress and failures through RaiseSolrozoMessageEvent and
 * RaiseSolrozoCAMError rather than exceptions, and all reference tube work goes through one lazily
 * created manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Variables
        /// <summary>
        /// Table name of the reference tubes. The same string is also read as the field on a
        /// to-produce entity that points back to its reference tube, in DeleteReferenceTubes and
        /// CreateNestingTubeBatchOrder.
        /// </summary>
        private const string EntityNestingTable = "_REFERENCE_TUBE";
        private const string EntityToProduceNestingTable = "_TO_PRODUCE_REF_TUBE";
        /// <summary>
        /// The sequenced, to-cut and closed tables are the three nesting stages. GetAllNestingTubes
        /// and DeleteNestingTubes search them in that order, always with the same name filter.
        /// </summary>
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        private const string EntityClosedNestingTable = "_CLOSED_NESTING_TUBE";
        // Reference
        private const string ReferenceField = "_REFERENCE";
        /// <summary>
        /// Name field shared by bars, stock entries, nestings and cutting file entities.
        /// GetNestingEntityList matches nesting names on it with the Like operator.
        /// </summary>
        private const string NameField = "_NAME";

        /// <summary>
        /// Every method reads its database context from here with no null check. It must be set
        /// through the constructor or the property before any call, or the first dereference throws
        /// NullReferenceException.
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return solrozoCamContext;
            }
            set
            {
                solrozoCamContext = value;
            }
        }

        /// <summary>
        /// The manager is created on first access and then kept for the life of this instance.
        /// Every reference tube creation and deletion in the class uses this single object.
        /// </summary>
        private IActcutReferenceTubeManager ReferenceTubeManager
        {
            get
            {
                if (referenceTubeManager == null)
                {
                    referenceTubeManager = Actcut.TubeModelManager.ActcutReferenceTubeManager.Create();
                }
                return referenceTubeManager;
            }
        }
        private IActcutReferenceTubeManager referenceTubeManager;
        #endregion

        #region Constructors
        public SolrozoCamTubeManager() { }
        /// <summary>
        /// Chains to the empty constructor and only stores the context. Nothing is looked up until
        /// a method runs.
        /// </summary>
        public SolrozoCamTubeManager(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get all stages for nesting list given
        /// </summary>
        /// <param name="nestingName"></param>
        /// <returns></returns>
        public List<INestingTube> GetNestingStages(string nestingName)
        {
            // Collects the nestings of all three stages whose name matches, merged into one
            // engine.
            List<Actcut.TubeNestingManager.INestingTube> stageList = GetAllNestingTubes(nestingName);
            // A null or empty stage list makes the method return null, not an empty list, so
            // callers must test for null.
            if (stageList != null && stageList.Any())
            {
                List<INestingTube> result = new List<INestingTube>();
                foreach (Actcut.TubeNestingManager.INestingTube nesting in stageList)
                {
                    // Each library nesting is wrapped in the wrapper's NestingTube type, keeping
                    // the order the engine returned them in.
                    result.Add(new Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam.NestingTube(nesting));
                }
                return result;
            }
            return null;
        }


        /// <summary>
        /// Returns a new MaterialData that holds only the parts whose CAD file produced at least
        /// one tube. Each returned part keeps its PartId, and its Guid is set to the first created
        /// tube's entity id. Other fields of the input are not carried over.
        /// </summary>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            // An empty part list is an error, reported with the import command name, and the
            // method returns null.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError($"({SolrozoConstants.SolrozoModel.CommandTube.BtImportStepTube})NestParts is null | Count==0 ({SolrozoConstants.SolrozoModel.CommandTube.BtImportStepTube})");
                return null;
            }
            RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord("ALMACAM_IMPORT_RC_LIST"), ") ", Traduction.TradWord("m_Start")));

            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            ISolidIdentifierEngine solidIndentER;
            SolrozoCamCuttingMachine cuttingMachineSolrozoCam;
            ICut3DMachine cuttingMachineActcut;
            // GetCuttingMachine already raises its own error on failure, so a missing machine
            // produces two messages before null is returned.
            if (!GetCuttingMachine(materialData.WsName, out cuttingMachineSolrozoCam, out cuttingMachineActcut))
            {
                RaiseSolrozoCAMError("Cannot retreave Cutting machine with name '" + materialData.WsName + "'");
                return null;
            }
            // One solid identifier engine is created before the loop and passed by ref to every
            // import call. The flag set here therefore applies to all files of the list.
            solidIndentER = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            solidIndentER.AllowGenerateNewSection = true;
            // The entity returned as unit is the cut cell whose _CUT_MACHINE_TYPE matches the
            // machine id. Its id is what CreateTubesFromCADFile receives as unitId.
            if (!GetUnitMesure(context, cuttingMachineSolrozoCam, out IEntity unitEnt))
            {
                RaiseSolrozoCAMError("Cannot retreave UnitId with Id '" + cuttingMachineSolrozoCam.DefaultValue + "'");
                return null;
            }
            long unitId = unitEnt.Id;
            //Get material Entity
            var materalManager = new SolrozoCamMaterialManager(this.solrozoCamContext);
            IEntity materialEnt = null;
            // The grade and thickness lookup only checks that the material exists. The id passed
            // on is the quality found or created from the grade alone, so a grade with no matching
            // thickness aborts the import.
            if (materalManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false) != null)
            {
                materialEnt = materalManager.FindOrCreateQuality(materialData.MaterialCode);
            }
            if (materialEnt == null)
            {
                RaiseSolrozoCAMError($"Cannot retreave Material with Grade '{cuttingMachineSolrozoCam.DefaultValue}' | Thickness '{materialData.MaterialCode}'");
                return null;
            }
            long quailtyId = materialEnt.Id;


            // The result starts with an empty part list. If every file fails, it is still
            // returned, with no parts.
            MaterialData result = new MaterialData(new UnitConverter()) { NestParts = new List<NestPart>() };

            // One error list is passed by ref to every import call and checked after each file, so
            // the per-part warning shows whatever the manager left in it.
            IErrorMessageList errorMessageList = null;
            // The 1-based counter feeds the "i of n" progress text. The missing-file branch
            // continues before the increment, so a skipped file does not advance it.
            int cpt = 1;
            foreach (NestPart nestPart in materialData.NestParts)
            {
                string dprPath = nestPart.DprFilePath;
                // A part without a file on disk gets an error and is left out of the result. The
                // remaining parts are still imported.
                if (!File.Exists(dprPath))
                {
                    RaiseSolrozoCAMError($"Il n'y a pas de fichier step pour DPR : {dprPath}");
                    continue;
                }
                // A single CAD file can yield several reference tubes, created with the quality
                // and cell ids found above.
                var createdTubeList = this.ReferenceTubeManager.CreateTubesFromCADFile(context, dprPath, quailtyId, unitId, ref solidIndentER, ref errorMessageList);
                if (createdTubeList != null && createdTubeList.Count() > 0)
                {
                    // Only the first created tube becomes the part's Guid. For example, if a file
                    // yields tubes 501 and 502, the returned part carries "501".
                    var addNestpart = new NestPart() { PartId = nestPart.PartId, Guid = createdTubeList.First().Id.ToString() };
                    result.NestParts.Add(addNestpart);

                    RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MIMPORTSTEPLISTCOUNTER, cpt, materialData.NestParts.Count, createdTubeList.First().DefaultValue));
                    // All tubes created from the file, not only the first, get the part's
                    // _REFERENCE and _NESTDET_ID fields and are saved.
                    UpdateReferenceTubes(nestPart, createdTubeList.ToList(), encoder);
                }
                else
                {
                    RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MIMPORTSTEPLISTCOUNTER, cpt, materialData.NestParts.Count, $"{nestPart.PartName}{SolrozoConstants.SolrozoModel.MaterialData.MIMPORTSTEPLISTERRORFLAG}{Traduction.TradWord("m_Error")}"));
                }
                // Library messages are joined line by line behind the part name and raised as one
                // error per part. They do not stop the loop.
                if (errorMessageList != null && errorMessageList.Count > 0)
                {
                    string mes = nestPart.PartName + SolrozoConstants.SolrozoModel.MaterialData.MIMPORTSTEPLISTWARNFLAG + String.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                    RaiseSolrozoCAMError(mes);
                }
                cpt++;
            }
            RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord("ALMACAM_IMPORT_RC_LIST"), ") ", Traduction.TradWord("m_Stop")));
            return result;
        }

        /// <summary>
        /// Create machinable tubes from the parts to produce and apply automatic tooling
        /// </summary>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            bool result = false;
            // The part list must be non-empty. Each part's Guid is expected to be an id in the
            // to-produce table.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError("NestParts is null | Count==0");
                return result;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord("ALMACAM_MACHINABLE_TUBE") + " : " + Traduction.TradWord("m_Start"));
            IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            SolrozoCamCuttingMachine cuttingMachineSolrozoCam;
            ICut3DMachine cuttingMachineActcut;
            if (!GetCuttingMachine(materialData.WsName, out cuttingMachineSolrozoCam, out cuttingMachineActcut))
            {
                RaiseSolrozoCAMError("Cannot retreave Cutting machine with name '" + materialData.WsName + "'");
                return result;
            }
            // The cut condition comes from the machine's default for the material's grade and
            // thickness. It is looked up before the cut cell, so a missing condition stops the
            // method first.
            if (!GetDefaultCutCondition(cuttingMachineActcut, materialData, out IEntity cutConditionEnt))
            {
                RaiseSolrozoCAMError("Cannot retreave cut condition for material '" + materialData.MaterialCode + "' in workshop '" + materialData.WsName + "'");
                return result;
            }
            long cutConditionId = cutConditionEnt.Id;
            // The cut cell entity serves two purposes: its id becomes Cut3dCellId and its display
            // value becomes the Name of every machinable tube created below.
            if (!GetUnitMesure(context, cuttingMachineSolrozoCam, out IEntity cut3dCellEnt))
            {
                RaiseSolrozoCAMError("Cannot retreave UnitId with Id '" + cuttingMachineSolrozoCam.DefaultValue + "'");
                return result;
            }
            // One transaction collects every machinable tube and is saved only once, after the
            // loop. Auto tooling therefore runs only on tubes that have been written.
            Transaction transaction = (Transaction)context.CreateTransaction();
            // The same settings object is reused for every part, with the reversed configuration
            // always off.
            NewMachinableTubeData machinableTubeData = new NewMachinableTubeData() { Cut3dCellId = cut3dCellEnt.Id, CutConditionId = cutConditionId, IsReversedConfiguration = false, Name = cut3dCellEnt.DefaultValue };
            int cpt = 1;
            List<IEntity> machinableTubeList = new List<IEntity>();
            foreach (NestPart part in materialData.NestParts)
            {
                // Parts whose Guid does not parse as a number are skipped silently and do not
                // advance the counter.
                if (long.TryParse(part.Guid, out long partId))
                {
                    // An id not found in the to-produce table only raises an error. The loop moves
                    // on to the next part.
                    IEntity toProduceEnt = context.EntityManager.GetEntity(partId, EntityToProduceNestingTable);
                    if (toProduceEnt == null)
                    {
                        RaiseSolrozoCAMError(String.Format("No entity in to produce execution table with id '{0}' in WS '{1}'", partId, materialData.WsName));
                        cpt++;
                        continue;
                    }
                    // A null result means the library did not create the tube. It is reported as
                    // an error line in the progress output and left out of tooling.
                    IEntity machinableTubeEnt = this.ReferenceTubeManager.CreateMachinableTube(transaction, toProduceEnt, machinableTubeData);
                    if (machinableTubeEnt != null)
                    {
                        RaiseSolrozoMessageEvent(String.Format("{0}/{1} : {2}", cpt, materialData.NestParts.Count, machinableTubeEnt.DefaultValue));
                        machinableTubeList.Add(machinableTubeEnt);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format("{0}/{1} : {2}", cpt, materialData.NestParts.Count, Traduction.TradWord("m_Error")));
                    }
                    cpt++;
                }
            }
            // The save happens even when no tube was created.
            transaction.Save();
            RaiseSolrozoMessageEvent("- " + Traduction.TradWord("ALMACAM_MACHINABLE_TUBE") + " : " + Traduction.TradWord("ALMACAM_AUTO_TOOLING"));
            // AutoToolingMachinableTubes returns false for an empty list, so a run that created no
            // tube reports a tooling error.
            if (AutoToolingMachinableTubes(context, machinableTubeList))
            {
                RaiseSolrozoMessageEvent("- " + Traduction.TradWord("ALMACAM_AUTO_TOOLING") + " : " + Traduction.TradWord("m_Done"));
            }
            else
            {
                RaiseSolrozoMessageEvent("- " + Traduction.TradWord("ALMACAM_AUTO_TOOLING") + " : " + Traduction.TradWord("m_Error"));
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord("ALMACAM_MACHINABLE_TUBE_LIST") + " : " + Traduction.TradWord("m_Start"));
            return result;
        }

        #region CustomFilds
        /// <summary>
        /// Check le contenu des champs personalisés et en créer le cas échéant
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            // The same field list is applied first to the reference tube table and then to the
            // to-produce reference tube table. If the first table fails, the second is not
            // checked.
            var context = this.solrozoCamContext.Context;
            List<ISolrozoCamCustomField> fieldList = CreateCustomFieldList();
            // fixError is passed through unchanged to CreateCustomFields for both tables.
            if (!this.CreateCustomFields(context, SolrozoConstants.EntityPart.TreeItem.REFERENCE_TUBE, fieldList, fixError))
            {
                return false;
            }

            return this.CreateCustomFields(context, SolrozoConstants.EntityPart.TreeItem.TO_PRODUCE_REFERENCE_TUBE, fieldList, fixError);
        }
        #endregion

        #region Delete Part list
        /// <summary>
        /// Each string is treated as a nesting name for DeleteNestingTubes. A null or empty list
        /// returns false.
        /// </summary>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {

            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }
            bool ok = true;
            // The non-short-circuit &= makes every name get processed even after one fails. The
            // result is true only if all deletions succeed.
            foreach (var refId in removedBarList)
            {
                ok &= DeleteNestingTubes(refId, deleteAllItems);
            }
            return ok;
        }
        /// <summary>
        /// Unlike DeleteBarList, a null or empty list returns true here. Each code is searched on
        /// any machine, and each found reference tube is deleted and saved on its own.
        /// </summary>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool ok = true;
            if (removedPartList == null || removedPartList.Count == 0)
            {
                return ok;
            }
            // One transaction is reused for all parts but saved after each deletion, so one
            // failure does not undo earlier ones.
            Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();
            foreach (int partCode in removedPartList)
            {
                // The int is turned into a string because FindReferenceTube parses it back as the
                // reference generator id. -1 removes the machine filter.
                var entReferenceTube = FindReferenceTube(partCode.ToString(), -1L);
                if (entReferenceTube != null)
                {
                    // FindReferenceTube returns a wrapper even when nothing matched, so the
                    // unwrapped entity must be tested for null as well.
                    IEntity entity = SolrozoCamHelper.ToEntity(entReferenceTube);
                    if (entity != null)
                    {
                        ReferenceTubeManager.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(entReferenceTube));
                        try
                        {
                            transaction.Save();
                        }
                        catch (System.Exception ex)
                        {
                            // After a failed save, the pending deletions and changes are reset.
                            // This keeps the next part's save from retrying the failed one, and
                            // the overall result becomes false.
                            ValvoNia.Base.Log.WriteLog(ex, $"Impossible de detruire la fiche {entity.Id32}", "", false);
                            transaction.ResetDeletedEntity();
                            ok = false;
                            transaction.ResetModifiedEntity();
                        }
                    }
                }

            }
            return ok;
        }
        #endregion

        #region FindReferenceTube
        /// <summary>
        /// partName must be an integer, which is matched against ReferenceGeneratorId. A
        /// non-numeric name returns null.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            if (int.TryParse(partName, out int refGeneratorId))
            {
                var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
                IEntityList entityList;
                // -1 is the sentinel for any machine. Any other value adds an And condition on
                // CutId.
                if (cutMachineId == -1)
                {
                    entityList = context.EntityManager.GetEntityList(SolrozoConstants.EntityPart.TreeItem.REFERENCE_TUBE, ReferenceParts.ReferenceGeneratorId, Wpm.Schema.Kernel.ConditionOperator.Equal, refGeneratorId);
                }
                else
                {
                    entityList = context.EntityManager.GetEntityList(SolrozoConstants.EntityPart.TreeItem.REFERENCE_TUBE, Wpm.Schema.Kernel.LogicOperator.And, ReferenceParts.ReferenceGeneratorId, Wpm.Schema.Kernel.ConditionOperator.Equal, refGeneratorId, ReferenceParts.CutId, Wpm.Schema.Kernel.ConditionOperator.Equal, cutMachineId);
                }

                // Loads the matching entities so that FirstOrDefault can read them.
                entityList.Fill(false);

                // With several matches, only the first is returned. With none, the returned
                // wrapper holds null rather than being null itself.
                return new ImplementationSolrozoCam.Entity(entityList != null ? entityList.FirstOrDefault() : null);
            }
            return null;
        }


        #endregion

        #region UpdatePartReference

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            return false;
        }

        #endregion

        #region CopyPositions
        /// <summary>
        /// Copy positions, splitting part set positions over the remaining nest result quantities
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            // Returns new position objects and never changes the source positions. It does lower
            // the Qty of the nest results in partSetList, and the caller relies on that drain
            // across repeated calls.
            List<PnPosition> positions = new List<PnPosition>();
            foreach (PnPosition position in positionsSrc)
            {
                string partSetKey = null;
                string partKey = position.PartKey;
                // Only positions that belong to a part set are split. The split copies take the
                // position's own PartKey as their PartSetKey and the nest result's PartKey as
                // their PartKey.
                if (position.PartSetKey != null)
                {
                    partSetKey = partKey;
                    // For example, with FlamesNb 5 and result quantities [2, 4], the first result
                    // gives a copy of 2 and the second a copy of 3, which leaves the quantities at
                    // [0, 1].
                    int remaining = position.FlamesNb;
                    // previous starts one above remaining so the loop runs at least once. It stops
                    // when a whole pass over the results consumes nothing, which happens once
                    // every quantity is zero.
                    int previous = remaining + 1;
                    while (remaining > 0 && previous > remaining)
                    {
                        previous = remaining;
                        foreach (PnNestResult nestResult in partSetList)
                        {
                            int available = nestResult.Qty;
                            if (available > 0)
                            {
                                // Takes the smaller of what the result still holds and what the
                                // position still needs.
                                int used = available >= remaining ? remaining : available;
                                nestResult.Qty -= used;
                                positions.Add(new PnPosition()
                                {
                                    PartKey = nestResult.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = position.Angle,
                                    BoxDimX = position.BoxDimX,
                                    BoxDimY = position.BoxDimY,
                                    BoxX = position.BoxX,
                                    BoxY = position.BoxY,
                                    FlamesGap = position.FlamesGap,
                                    FlamesNb = used,
                                    IsNormal = position.IsNormal,
                                    Key = position.Key,
                                    PivotX = position.PivotX,
                                    PivotY = position.PivotY,
                                    PosX = position.PosX,
                                    PosY = position.PosY,
                                    SymX = position.SymX,
                                    SymY = position.SymY,
                                    SymZ = position.SymZ
                                });
                                // When the results are exhausted before the position is covered,
                                // the shortfall is dropped. No copy carries the missing count.
                                remaining -= used;
                            }
                            // Stops scanning results as soon as the position is fully covered,
                            // leaving later results untouched for later positions.
                            if (remaining == 0)
                            {
                                break;
                            }
                        }
                    }
                    // Skips the plain copy below, so a part-set position appears only in its split
                    // form.
                    continue;
                }
                // Positions outside any part set are copied unchanged, with a null PartSetKey.
                positions.Add(new PnPosition()
                {
                    PartKey = partKey,
                    PartSetKey = partSetKey,
                    Angle = position.Angle,
                    BoxDimX = position.BoxDimX,
                    BoxDimY = position.BoxDimY,
                    BoxX = position.BoxX,
                    BoxY = position.BoxY,
                    FlamesGap = position.FlamesGap,
                    FlamesNb = position.FlamesNb,
                    IsNormal = position.IsNormal,
                    Key = position.Key,
                    PivotX = position.PivotX,
                    PivotY = position.PivotY,
                    PosX = position.PosX,
                    PosY = position.PosY,
                    SymX = position.SymX,
                    SymY = position.SymY,
                    SymZ = position.SymZ
                });
            }
            return positions;
        }
        #endregion

        #endregion
        #region Private Methodss

        /// <summary>
        /// Looks up the wrapper's machine by workshop name, then the library's 3D machine by its
        /// id. On the first failure the library out value stays null. Both failures raise their own
        /// error before false is returned.
        /// </summary>
        private bool GetCuttingMachine(string wsName, out SolrozoCamCuttingMachine cuttingMachineSolrozoCam, out ICut3DMachine cuttingMachineActcut)
        {
            var machineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
            cuttingMachineSolrozoCam = machineManager.GetCutMachine(wsName);
            cuttingMachineActcut = null;
            if (cuttingMachineSolrozoCam == null)
            {
                RaiseSolrozoCAMError(SolrozoConstants.Exceptions.NOID_WORKSPACE + wsName);
                return false;
            }
            // The library machine is fetched through the manager by the wrapper machine's id and
            // converted by SolrozoCamHelper.
            cuttingMachineActcut = SolrozoCamHelper.ToCutMachine(machineManager.GetCut3DMachine(cuttingMachineSolrozoCam.Id));
            if (cuttingMachineActcut == null)
            {
                RaiseSolrozoCAMError(SolrozoConstants.Exceptions.NOID_CUTTING_MACHINE + cuttingMachineSolrozoCam.DefaultValue);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the first cut cell whose _CUT_MACHINE_TYPE field equals the machine id. Callers
        /// use it both as unit and as cut cell.
        /// </summary>
        private bool GetUnitMesure(IContext context, SolrozoCamCuttingMachine cuttingMachineSolrozoCam, out IEntity unitEnt)
        {
            // When several cells point to the same machine, FirstOrDefault picks whichever the
            // list returns first.
            IEnumerable<IEntity> cut3dCellList = MachineManager.GetCut3DCellEntityList(context);
            unitEnt = cut3dCellList.FirstOrDefault(ent => ent.GetFieldValueAsLong("_CUT_MACHINE_TYPE") == cuttingMachineSolrozoCam.Id);
            if (unitEnt == null)
            {
                RaiseSolrozoCAMError(String.Concat("Cannot find cut cell for machine '", cuttingMachineSolrozoCam.DefaultValue, "'"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the default cut condition of the machine for the material
        /// </summary>
        private bool GetDefaultCutCondition(ICut3DMachine cuttingMachineActcut, MaterialData materialData, out IEntity cutConditionEnt)
        {
            // The out value stays null when the material for the grade and thickness is not found.
            // The method then returns false without querying the machine.
            cutConditionEnt = null;
            var materalManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            IEntity materialEnt = SolrozoCamHelper.ToEntity(materalManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            if (materialEnt != null)
            {
                try
                {
                    // The first call may throw when the machine info is not initialised. The catch
                    // then initialises it with the current context and machine entity and tries
                    // once more. An exception from that second call is not caught.
                    cutConditionEnt = cuttingMachineActcut.Cut3DMachineInfo.GetDefaultCondition(materialEnt);
                }
                catch
                {
                    cuttingMachineActcut.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), cuttingMachineActcut.MachineEntity);
                    cutConditionEnt = cuttingMachineActcut.Cut3DMachineInfo.GetDefaultCondition(materialEnt);
                }
            }
            return cutConditionEnt != null;
        }

        /// <summary>
        /// Apply automatic tooling on machinable tubes
        /// </summary>
        private bool AutoToolingMachinableTubes(IContext context, List<IEntity> machinableTubeList)
        {
            // Returns the library's result. Errors are grouped and raised even when it reports
            // success.
            bool result = false;
            IErrorMessageList errorList = null;
            // An empty list returns false without calling the library.
            if (machinableTubeList != null && machinableTubeList.Count == 0)
            {
                return result;
            }
            // Tooling is not forced, and no automatic marking is added.
            TubeAutoToolingData autoToolingData = new TubeAutoToolingData() { Force = false, MakeAutoMarking = false };
            result = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context, CamObjectType.None, machinableTubeList, autoToolingData, false, ref errorList);
            if (errorList != null && errorList.Count > 0)
            {
                System.Text.StringBuilder message = BuildErrorMessage(errorList);
                RaiseSolrozoCAMError(message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Group error messages and count them
        /// </summary>
        private static System.Text.StringBuilder BuildErrorMessage(IErrorMessageList errorList)
        {
            // Counts identical messages. For example, three "tool missing" entries and one "bad
            // angle" entry become the lines "3 x tool missing" and "1 x bad angle".
            Dictionary<string, int> messageCounts = errorList.GroupBy(x => x.Message).ToDictionary(group => group.Key, group => group.Count());
            // The builder starts with a newline, so the grouped lines begin on their own line
            // after any prefix the error display adds.
            System.Text.StringBuilder message = new System.Text.StringBuilder(Environment.NewLine);
            foreach (KeyValuePair<string, int> item in messageCounts)
            {
                message.AppendLine(String.Format("{0} x {1}", item.Value, item.Key));
            }
            return message;
        }

        /// <summary>
        /// Delete all nesting tubes with the given name
        /// </summary>
        private bool DeleteNestingTubes(string nestingName, bool deleteAllItems)
        {
            // Merges the nestings of the three stages whose name matches the Like filter and
            // deletes them in one transaction. If no stage has a match, nothing is reported and
            // true is returned.
            bool ok = true;
            INestingTubeEngine nestingEngine = null;
            AddNestingTubes(ref nestingEngine, EntitySequencedNestingTable, nestingName);
            AddNestingTubes(ref nestingEngine, EntityToCutNestingTable, nestingName);
            AddNestingTubes(ref nestingEngine, EntityClosedNestingTable, nestingName);
            // nestingEngine stays null when no stage has a match, which the null-conditional chain
            // turns into a count of 0.
            int nestingCount = nestingEngine?.NestingTubeList?.Count() ?? 0;
            if (nestingCount > 0)
            {
                List<IEntity> nestingEntityList = new List<IEntity>();
                foreach (Actcut.TubeNestingManager.INestingTube nestingTube in nestingEngine.NestingTubeList)
                {
                    nestingEntityList.Add(nestingTube.NestingTubeEntity);
                }
                if (nestingEntityList != null && nestingEntityList.Count > 0)
                {
                    IActcutNestingTubeManager nestingTubeManager = ActcutNestingTubeManager.Create();
                    IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
                    Transaction transaction = (Transaction)context.CreateTransaction();
                    DeleteNestingTubeResult deleteResult = null;
                    IErrorMessageList errorList = null;
                    // Only the deleteAllItems overload fills deleteResult with the to-produce
                    // reference tubes and bars tied to the nestings. Those dependents are removed
                    // after the nestings themselves.
                    if (deleteAllItems)
                    {
                        nestingTubeManager.DeleteNestingTube(transaction, nestingEntityList, false, ref deleteResult, ref errorList);
                    }
                    else
                    {
                        nestingTubeManager.DeleteNestingTube(transaction, nestingEntityList, false, ref errorList);
                    }
                    // The nestings are saved first. DeleteReferenceTubes then reuses the same
                    // transaction and saves it again for each reference tube it removes.
                    transaction.Save();
                    if (deleteAllItems && deleteResult != null)
                    {
                        if (deleteResult.ToProduceReferenceTubeEntityList != null)
                        {
                            ok &= DeleteReferenceTubes(context, transaction, deleteResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                        }
                        if (deleteResult.BarEntityList != null)
                        {
                            // Bars are deleted only when their used quantity is zero, see
                            // DeleteBars.
                            ok &= DeleteBars(context, deleteResult.BarEntityList.Select(bar => bar.Id32).ToList());
                        }
                    }
                    // Library errors make the result false even though the dependent deletions
                    // above have already been done.
                    if (errorList != null && errorList.Count > 0)
                    {
                        System.Text.StringBuilder message = BuildErrorMessage(errorList);
                        RaiseSolrozoCAMError(message.ToString());
                        RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord("ALMACAM_DELETE_NESTING"), " : ", Traduction.TradWord("m_Error"), " : ", nestingName));
                        return false;
                    }
                    RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord("ALMACAM_DELETE_NESTING"), " : ", nestingName));
                    return ok;
                }
                RaiseSolrozoMessageEvent(String.Concat(nestingName, " : ", Traduction.TradWord("ALMACAM_NO_NESTING")));
            }
            return ok;
        }

        /// <summary>
        /// Delete unused bars
        /// </summary>
        private bool DeleteBars(IContext context, List<int> barIdList)
        {
            // Bars whose used quantity is not zero are kept. An exception stops the loop, leaves
            // the remaining bars untouched and returns false.
            bool ok = true;
            try
            {
                foreach (int barId in barIdList)
                {
                    IEntity barEntity = context.EntityManager.GetEntity(barId, "_BATCH_BAR_TUBE");
                    if (barEntity != null)
                    {
                        if (barEntity.GetFieldValueAsInt("_USED_QUANTITY") == 0)
                        {
                            // The bar is deleted with its cascade directly, outside any
                            // transaction.
                            barEntity.DeleteCascaded();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Cannot delete bar entities", "", false);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Delete the reference tubes of the given parts to produce
        /// </summary>
        private bool DeleteReferenceTubes(IContext context, ITransaction transaction, List<int> toProduceIdList)
        {
            // Works in two passes. It first resolves each to-produce entity's reference tube id
            // through the _REFERENCE_TUBE field, then deletes each reference tube and saves it on
            // its own.
            bool ok = true;
            try
            {
                List<int> referenceTubeIdList = new List<int>();
                foreach (int toProduceId in toProduceIdList)
                {
                    IEntity toProduceEnt = context.EntityManager.GetEntity(toProduceId, EntityToProduceNestingTable);
                    if (toProduceEnt != null)
                    {
                        // Missing to-produce entities are skipped, so the id list can be shorter
                        // than the input.
                        referenceTubeIdList.Add(toProduceEnt.GetFieldValueAsInt(EntityNestingTable));
                    }
                }
                foreach (int referenceTubeId in referenceTubeIdList)
                {
                    IEntity referenceTubeEnt = context.EntityManager.GetEntity(referenceTubeId, EntityNestingTable);
                    if (referenceTubeEnt != null)
                    {
                        ReferenceTubeManager.DeleteReferenceTube(transaction, referenceTubeEnt);
                        try
                        {
                            // A failed save resets the pending deletions and changes so the next
                            // tube's save starts clean. The overall result then becomes false.
                            transaction.Save();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, String.Format("Impossible de detruire la fiche {0}", referenceTubeEnt.Id32), "", false);
                            transaction.ResetDeletedEntity();
                            transaction.ResetModifiedEntity();
                            ok = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Cannot delete reference tubes", "", false);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Get all nesting tubes with the given name in every stage
        /// </summary>
        private List<Actcut.TubeNestingManager.INestingTube> GetAllNestingTubes(string nestingName)
        {
            // The engine is created only by the first stage that has a match. A null engine
            // therefore means no stage matched, and the method returns null.
            INestingTubeEngine nestingEngine = null;
            AddNestingTubes(ref nestingEngine, EntitySequencedNestingTable, nestingName);
            AddNestingTubes(ref nestingEngine, EntityToCutNestingTable, nestingName);
            AddNestingTubes(ref nestingEngine, EntityClosedNestingTable, nestingName);
            if (nestingEngine == null)
            {
                return null;
            }
            // Converted to a list so the caller gets a fixed snapshot of the engine's nestings.
            IEnumerable<Actcut.TubeNestingManager.INestingTube> nestingTubeList = nestingEngine.NestingTubeList;
            if (nestingTubeList == null)
            {
                return null;
            }
            return nestingTubeList.ToList();
        }

        /// <summary>
        /// Add the nesting tubes of an entity type to the nesting engine
        /// </summary>
        private List<Actcut.TubeNestingManager.INestingTube> AddNestingTubes(ref INestingTubeEngine nestingEngine, string entityType, string nestingName)
        {
            // Creates the engine on the first non-empty table and initialises it with that table's
            // first entity. Later tables add to the same engine through the ref parameter.
            string error = null;
            List<Actcut.TubeNestingManager.INestingTube> result = new List<Actcut.TubeNestingManager.INestingTube>();
            IEntityList entityList = GetNestingEntityList(entityType, nestingName);
            if (entityList != null && entityList.Count > 0)
            {
                if (nestingEngine == null)
                {
                    nestingEngine = NestingTubeEngine.Create();
                    nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), entityList.First());
                }
                foreach (IEntity nestingEnt in entityList)
                {
                    // The out error of each addition is overwritten on the next one and never
                    // read, so a nesting the engine rejects is simply missing from its list.
                    nestingEngine.AddNestingTube(nestingEnt, out error);
                }
                // The returned list is the engine's whole content so far, not only this table's
                // part. Callers ignore it and read the engine instead.
                result = nestingEngine.NestingTubeList.ToList();
            }
            return result;
        }

        private IEntityList GetNestingEntityList(string entityType, string nestingName)
        {
            // The name is compared with Like, not Equal. The list is loaded with Fill before it is
            // returned.
            IEntityList entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(entityType, NameField, Wpm.Schema.Kernel.ConditionOperator.Like, nestingName);
            entityList.Fill(false);
            return entityList;
        }

        /// <summary>
        /// Declares the single integer field _NESTDET_ID, read-only and visible, which
        /// SetNestPartFields writes on reference tubes and tubes to produce.
        /// </summary>
        private List<ISolrozoCamCustomField> CreateCustomFieldList()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("_NESTDET_ID", "Nestdet Id", FieldDescriptionType.Integer, FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Visible, null)
            };
        }

        /// <summary>
        /// Set part fields on created reference tubes and save them
        /// </summary>
        private static void UpdateReferenceTubes(NestPart nestPart, List<IEntity> referenceTubeList, Encoder encoder)
        {
            // Each tube is saved on its own right after its fields are set. Null or empty input
            // does nothing.
            if (referenceTubeList != null && referenceTubeList.Count > 0)
            {
                foreach (IEntity referenceTubeEnt in referenceTubeList)
                {
                    SetNestPartFields(nestPart, referenceTubeEnt, encoder);
                    referenceTubeEnt.Save();
                }
            }
        }

        private static void SetNestPartFields(NestPart nestPart, IEntity entity, Encoder encoder)
        {
            try
            {
                // The part name is converted with ToASCII and the given encoder before being
                // stored in _REFERENCE.
                entity.SetFieldValue(ReferenceField, nestPart.PartName.ToASCII(encoder));
                // A zero NestdetId leaves the existing field value in place. If setting _REFERENCE
                // throws, _NESTDET_ID is skipped as well, because both are in the same try block.
                if (nestPart.NestdetId != 0)
                {
                    entity.SetFieldValue("_NESTDET_ID", nestPart.NestdetId);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller still saves the entity.
                Log.WriteLog(ex, "Cannot update reference tube fields", "", false);
            }
        }

        #region CreateNestingBatchOrder
        /// <summary>
        /// Create Batch order 
        /// </summary>    
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            // Both the part list and the stock bar list must be non-empty. Each check returns null
            // with its own error text.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(String.Concat(Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableList), SolrozoConstants.SolrozoModel.CNCCommandParametersTube.ERRORPARTIFLAG, Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableListError)));
                return null;
            }
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError(String.Concat(Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableList), SolrozoConstants.SolrozoModel.CNCCommandParametersTube.ERRORPARTIFLAG, Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableListErrorBar)));
                return null;
            }
            RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableListSequenced), SolrozoConstants.SolrozoModel.CNCCommandParametersTube.ERRORPARTIFLAG, Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableListSequencedStart)));

            IContext context;
            List<IEntity> machinableTubeList;
            ICut3DMachine cuttingMachineActcut;
            SolrozoCamCuttingMachine cuttingMachineSolrozoCam;
            INestingTubeBatchSetting setting;
            IList<IEntity> createdNestingList = null;
            IErrorMessageList errorList = null;
            context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            // The tubes to produce are created and saved before the machine, cell, condition and
            // material checks. They stay in the database when one of the later checks returns
            // null.
            GetMachinableTubeList(context, materialData, out machinableTubeList);
            if (!GetCuttingMachine(materialData.WsName, out cuttingMachineSolrozoCam, out cuttingMachineActcut))
            {
                RaiseSolrozoCAMError($"Cannot retreave Cutting machine with name '{materialData.WsName}'");
                return null;
            }
            if (!GetUnitMesure(context, cuttingMachineSolrozoCam, out IEntity cut3dCellEnt))
            {
                RaiseSolrozoCAMError($"Cannot retreave UnitId with Id '{cuttingMachineSolrozoCam.DefaultValue}'");
                return null;
            }
            if (!GetDefaultCutCondition(cuttingMachineActcut, materialData, out IEntity cutConditionEnt))
            {
                RaiseSolrozoCAMError($"Cannot retreave cut condition for material '{materialData.MaterialCode}' in workshop '{materialData.WsName}'");
                return null;
            }
            //Get material Entity
            IEntity materialEnt = new SolrozoCamMaterialManager(this.SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);
            if (materialEnt == null)
            {
                RaiseSolrozoCAMError($"Cannot retreave Material with Grade '{materialData.MaterialCode}'");
                return null;
            }
            // Takes the first part with a non-empty Guid, parses it and looks it up in the
            // to-produce table. That entity's reference tube is what the batch order is created
            // with.
            NestPart firstNestPart = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            if (!long.TryParse(firstNestPart?.Guid, out long toProduceId))
            {
                RaiseSolrozoCAMError($"Cannot find part to produce for material '{materialData.MaterialCode}' in workshop '{materialData.WsName}");
                return null;
            }
            IEntity toProduceEnt = context.EntityManager.GetEntity(toProduceId, EntityToProduceNestingTable);
            if (toProduceEnt == null)
            {
                RaiseSolrozoCAMError(String.Format("No entity in to produce execution table with id '{0}' in WS '{1}'", toProduceId, materialData.WsName));
                return null;
            }
            // Reads the linked reference tube through the _REFERENCE_TUBE field of the to-produce
            // entity.
            IEntity referenceTubeEnt = toProduceEnt.GetFieldValueAsEntity(EntityNestingTable);
            if (referenceTubeEnt == null)
            {
                RaiseSolrozoCAMError($"Cannot retreave reference tube in workshop '{materialData.WsName}'");
                return null;
            }
            //Create nesting order
            var nestingOrder = Actcut.TubeModelManagerUI.NestingTubeBatchOrder.Create(context, CamObjectType.None, materialEnt, cut3dCellEnt, cutConditionEnt, referenceTubeEnt);
            if (nestingOrder == null)
            {
                RaiseSolrozoCAMError($"Cannot create Nesting order in workspace '{materialData.WsName}'");
                return null;
            }
            int cpt = 1;
            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTSTART) ?? "");
            // Adds every tube to produce created by GetMachinableTubeList with the same cell and
            // condition. A failed addition is only reported as an error line in the progress
            // output.
            foreach (IEntity refTubeToProduceGen in machinableTubeList)
            {
                if (nestingOrder.AddBatchToProduceReference(refTubeToProduceGen, cut3dCellEnt, cutConditionEnt) != null)
                {
                    RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTCOUNTER, cpt, machinableTubeList.Count, refTubeToProduceGen.DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTCOUNTER, cpt, machinableTubeList.Count, Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MNESTINGCNCLISTERROR)));
                }
                cpt++;
            }
            // The references are initialised after all have been added and before the bars are
            // assigned.
            nestingOrder.InitReference();
            // The order aborts unless at least one stock bar was added to it.
            if (!AssignBarTubeToNesting(context, materialData, nestingOrder))
            {
                RaiseSolrozoCAMError($"Error on creating nesting in Workshop '{materialData.WsName}'");
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MNESTINGCNCLISTSTART) ?? "");
            //Settings
            setting = Actcut.TubeModelManagerUI.NestingTubeBatchSetting.Create();
            setting.WorkshopDocumentPrint = false;
            setting.GenerateJobOrder = false;
            setting.UseDefaultPrinter = false;
            setting.StepStop = (Actcut.CommonModelManager.BatchStep)2;
            INestingTubeBatchRunnerData runnerData = Actcut.TubeModelManagerUI.NestingTubeBatchRunnerData.Create(CamObjectType.None, new List<Actcut.TubeModelManagerUI.INestingTubeBatchOrder>() { nestingOrder }, setting);
            var nestingBatchExecuter = Actcut.TubeModelManagerUI.NestingTubeBatchRunner.Create(context, CamObjectType.None, runnerData, "", null);
            // The created nesting entities and the errors come back through the two ref lists.
            nestingBatchExecuter.ExecuteOutProcessSynchrone(null, ref createdNestingList, ref errorList);
            //Log error
            if (errorList != null && errorList.Count > 0)
            {
                var mes = string.Join(Environment.NewLine, errorList.Select(item => item.Message));
                RaiseSolrozoCAMError(mes);
            }
            //Create file directory if no exists
            string workshopDirectory = materialData.GetRootName();
            var workshopDirectoryPath = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), workshopDirectory);
            // A new workshop folder is created. An existing one has all its top-level files
            // deleted, so outputs of an earlier run cannot mix with this one. Subfolders are not
            // touched.
            if (!Directory.Exists(workshopDirectoryPath))
            {
                Directory.CreateDirectory(workshopDirectoryPath);
            }
            else
            {   //Clean up Workshop directory from old file
                DirectoryInfo folder = new DirectoryInfo(workshopDirectoryPath);
                FileInfo[] files = folder.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }

            #region creation des nestingtube et des modèles d'usinage pour les plateau de quantité > 1
            List<INestingTube> listNestingTube = null;
            if (createdNestingList != null && createdNestingList.Count > 0)
            {
                RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MNESTINGLISTTUBECOUNTER, createdNestingList.Count));
                // Numbering starts after the highest Index already in PlateNestings. For example,
                // indices 0 and 2 give a start of 3, so the names become workshop_3, workshop_4
                // and so on.
                int nestingToCreate = 1;
                if (materialData.PlateNestings?.Count > 0)
                {
                    nestingToCreate += materialData.PlateNestings.Max(pn => pn.Index);
                }
                // Renames and saves every created nesting, loads it into an engine and writes each
                // one's cutting tool XML. Engine errors come back as text.
                listNestingTube = CreateAllNestingTubeFromNestingOrder(context, workshopDirectory, nestingToCreate, createdNestingList, out var errorNestingTubeList);
                if (errorNestingTubeList != null && errorNestingTubeList.Count > 0)
                {
                    var errorNestingTubeMessages = string.Join(Environment.NewLine, errorNestingTubeList);
                    RaiseSolrozoCAMError(errorNestingTubeMessages);
                }
            }
            else
            {
                RaiseSolrozoMessageEvent(SolrozoConstants.SolrozoModel.MaterialData.MNESTINGLISTTUBENODATA);
            }
            #endregion
            RaiseSolrozoMessageEvent(String.Concat(Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MNESTINGLISTTUBE), SolrozoConstants.SolrozoModel.CNCCommandParametersTube.ERRORPARTIFLAG, Traduction.TradWord(SolrozoConstants.SolrozoModel.CommandTube.BtMachinableListSequencedStart)));
            // Writes the CN files of the created nesting entities. This does not depend on whether
            // the wrapper list above was built.
            CopyCuttingDataFromNestingList(context, workshopDirectory, createdNestingList);
            // With byReferenceTube false, results, positions and stock are filled only when
            // StockPlates is non-null, which the check at the top guarantees.
            return UpdateCreatedNestingTube(materialData, listNestingTube, false);
        }
        #region CreateNestingBatchOrder steps
        /// <summary>
        /// Create the tubes to produce from the referenced tubes of the parts
        /// </summary>
        private bool GetMachinableTubeList(IContext context, MaterialData materialData, out List<IEntity> machinableTubeList)
        {
            // Here each Guid is parsed as a reference tube id. A to-produce entity is created for
            // it with the part's Quantity cast to long. The method always returns true.
            machinableTubeList = new List<IEntity>();
            int cpt = 1;
            foreach (NestPart part in materialData.NestParts)
            {
                // Parts with a non-numeric Guid are skipped silently and do not advance the
                // counter.
                if (long.TryParse(part.Guid, out long partId))
                {//Part is a Referenced tube
                    IEntity referenceTubeEnt = context.EntityManager.GetEntity(partId, EntityNestingTable);
                    if (referenceTubeEnt == null)
                    {
                        RaiseSolrozoCAMError(String.Format("No entity in to produce execution table with id '{0}' in WS '{1}'", partId, materialData.WsName));
                    }
                    IEntity toProduceEnt = EntityCreationHelper.CreateToProduceReferenceTube(context, referenceTubeEnt, (long)part.Quantity);
                    if (toProduceEnt != null)
                    {
                        // The tube to produce gets the same _REFERENCE and _NESTDET_ID values as
                        // its reference tube and is saved before it is added to the list.
                        SetNestPartFields(part, toProduceEnt, encoder);
                        toProduceEnt.Save();
                        machinableTubeList.Add(toProduceEnt);
                        RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTCOUNTER, cpt, materialData.NestParts.Count, toProduceEnt.DefaultValue));
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTCOUNTER, cpt, materialData.NestParts.Count, Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MGENERATECNCLISTERROR)));
                    }
                    cpt++;
                }
            }
            return true;
        }

        /// <summary>
        /// Add batch bar entity to execution order
        /// </summary>
        private bool AssignBarTubeToNesting(IContext context, MaterialData materialData, INestingTubeBatchOrder nestingBatchOrder)
        {
            // For each stock plate, finds or creates the batch bar keyed on the plate id and the
            // quality of the plate's material, refreshes its stock entry and adds it to the order.
            // Returns true once at least one bar was accepted by the order.
            bool oneBarCreated = false;
            RaiseSolrozoMessageEvent(Traduction.TradWord(SolrozoConstants.SolrozoModel.MaterialData.MBUILDSTOCKPLATEENTITY) ?? "");
            var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            foreach (StockPlate stockPlate in materialData.StockPlates)
            {
                //Obtention du groupe de matière de la barre
                IEntity stockMaterialGroupEntity = materialManager.FindOrCreateQuality(stockPlate.MaterialCode);
                // A plate whose material cannot be resolved is reported and skipped. It cannot
                // make the method fail on its own.
                if (stockMaterialGroupEntity == null)
                {
                    RaiseSolrozoCAMError(SolrozoConstants.Exceptions.MSTOCKPLATEENTITYNULL + stockPlate.MaterialCode + SolrozoConstants.Exceptions.ENDPARENTHESE);
                    continue;
                }

                //verification de l'existence de l'entité des barres et creation de son contenu. 
                //Si utilisé uniquement la quantité est mise à jour
                bool isExists = context.EntityManager.GetEntityListCount("_BATCH_BAR_TUBE", Wpm.Schema.Kernel.LogicOperator.And, SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.BAR_CODE, Wpm.Schema.Kernel.ConditionOperator.Equal, stockPlate.Id.ToString(), SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.MATERIAL, Wpm.Schema.Kernel.ConditionOperator.Equal, stockMaterialGroupEntity.Id) > 0;
                IEntity barEntity = null;
                if (!isExists)
                {
                    // New bars take their section from the batch order, so every bar created here
                    // gets the section the order was built with.
                    barEntity = context.EntityManager.CreateEntity("_BATCH_BAR_TUBE");
                    barEntity.SetFieldValue(NameField, stockPlate.Id.ToString());
                    barEntity.SetFieldValue(SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.BAR_CODE, stockPlate.Id.ToString());
                    barEntity.SetFieldValue(SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.BAR_LENGTH, stockPlate.Length);
                    barEntity.SetFieldValue(SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.MATERIAL, stockMaterialGroupEntity.Id);
                    barEntity.SetFieldValue("_SECTION", nestingBatchOrder.SectionEntity);
                    // The profile is set separately because a bar may have no profile, and a
                    // failure there is only logged.
                    SolrozoCamTubeManager.SetPlateEntity(stockPlate, barEntity, encoder);
                    // The bar is marked complete before its first save.
                    barEntity.Complete = true;
                    barEntity.Save();
                }
                else
                {
                    //Recupere l'entité recherché
                    var entityList = context.EntityManager.GetEntityList("_BATCH_BAR_TUBE", Wpm.Schema.Kernel.LogicOperator.And, SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.BAR_CODE, Wpm.Schema.Kernel.ConditionOperator.Equal, stockPlate.Id.ToString(), SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.MATERIAL, Wpm.Schema.Kernel.ConditionOperator.Equal, stockMaterialGroupEntity.Id);
                    entityList.Fill(false);
                    // An existing bar is read back with the same two conditions used by the count
                    // query. FirstOrDefault keeps the first match.
                    barEntity = entityList.FirstOrDefault();
                }
                if (barEntity != null)
                {
                    // The stock entry is updated before the bar is offered to the order, so it
                    // changes even when the order rejects the bar.
                    UpdateBarStock(context, stockPlate, barEntity);
                    if (nestingBatchOrder.AddBatchBarTube(barEntity) != null)
                    {
                        RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MBUILDSTOCKPLATEENTITY, stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                        // The flag is only ever raised, so a single accepted bar makes the result
                        // true.
                        oneBarCreated |= true;
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(String.Format(SolrozoConstants.SolrozoModel.MaterialData.MBUILDSTOCKPLATEENTITY, stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                    }
                }
            }
            return oneBarCreated;
        }

        /// <summary>
        /// Create or update the stock entity of the bar
        /// </summary>
        private void UpdateBarStock(IContext context, StockPlate stockPlate, IEntity barEntity)
        {
            // The stock entry is found by the bar's Id32 and created with the bar's Id when
            // missing. Quantity and used quantity are overwritten with the plate's values, not
            // added to them.
            IEntity stockEntity = null;
            IEntityList stockList = context.EntityManager.GetEntityList("_STOCK", "_BATCH_BAR_TUBE", Wpm.Schema.Kernel.ConditionOperator.Equal, barEntity.Id32);
            stockList.Fill(false);
            // When several stock entries point to the bar, only the first is updated.
            if (stockList.Count > 0)
            {
                stockEntity = stockList.First();
            }
            if (stockEntity == null)
            {
                stockEntity = context.EntityManager.CreateEntity("_STOCK");
                stockEntity.SetFieldValue("_BATCH_BAR_TUBE", barEntity.Id);
            }
            stockEntity.SetFieldValue("_QUANTITY", stockPlate.Quantity);
            stockEntity.SetFieldValue("_USED_QUANTITY", stockPlate.UsedQuantity);
            stockEntity.SetFieldValue(NameField, stockPlate.Id.ToString());
            stockEntity.Save();
        }

        /// <summary>
        /// Update barEtity to be used in nesting
        /// </summary>
        /// <param name="stockPlate"></param>
        /// <param name="barEntity"></param>
        private static void SetPlateEntity(StockPlate stockPlate, IEntity barEntity, Encoder encoder)
        {
            try
            {//Peut ne pas avoir de profil associé
                // A missing or failing profile id is logged, and the bar is still created and
                // saved without it.
                barEntity.SetFieldValue(SolrozoConstants.EntityPart.TreeItem.BATCH_BAR_TUBE.PROFILE_ID_FIELD, stockPlate.ProfileId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WorkshopManager.SetRollBarEntity", "", false);
            }
        }

        /// <summary>
        /// Name the created nestings and load them in a nesting engine
        /// </summary>
        private static List<INestingTube> CreateAllNestingTubeFromNestingOrder(IContext context, string workshopName, int startIndex, IList<IEntity> nestingEntityList, out List<string> errorList)
        {
            // The error list is always non-null on return. Null or empty input returns null rather
            // than an empty list.
            errorList = new List<string>();
            if (nestingEntityList == null || nestingEntityList.Count == 0)
            {
                return null;
            }
            List<INestingTube> result = new List<INestingTube>();
            string error = null;
            INestingTubeEngine nestingEngine = NestingTubeEngine.Create();
            // The engine is initialised from the first nesting and then receives every nesting of
            // the list.
            nestingEngine.Init(context, nestingEntityList.First());
            int index = startIndex;
            foreach (IEntity nestingEnt in nestingEntityList)
            {
                // Each nesting gets the workshop name as _REFERENCE and a numbered _NAME. For
                // example, a start of 3 gives "W_3", "W_4" for workshop W.
                nestingEnt.SetFieldValue(ReferenceField, workshopName);
                nestingEnt.SetFieldValue(NameField, String.Format("{0}_{1}", workshopName, index++));
                nestingEnt.Save();
                // The entity is saved and refreshed before it is added, so the engine reads the
                // new name and reference.
                nestingEnt.Refresh();
                nestingEngine.AddNestingTube(nestingEnt, out error);
                if (!string.IsNullOrEmpty(error))
                {
                    errorList.Add(error);
                }
            }
            // The wrappers follow the engine's list, which holds only nestings the engine
            // accepted.
            List<Actcut.TubeNestingManager.INestingTube> nestingTubeList = nestingEngine.NestingTubeList.ToList();
            if (nestingTubeList != null && nestingTubeList.Any())
            {
                foreach (Actcut.TubeNestingManager.INestingTube nestingTube in nestingTubeList)
                {
                    result.Add(new Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam.NestingTube(nestingTube));
                    // Writes each nesting's cutting tool XML right after wrapping it.
                    SaveNestingCuttingData(context, workshopName, nestingTube);
                }
            }
            return result;
        }

        /// <summary>
        /// Write the cutting tool data of a nesting tube in the workshop directory
        /// </summary>
        private static void SaveNestingCuttingData(IContext context, string workshopName, Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            if (nestingTube == null)
            {
                return;
            }
            // Creates the workshop folder when it is missing. When it exists, every file ending in
            // _NestingTube.xml is deleted before this nesting's file is written, on each call.
            string path = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), workshopName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            else
            {
                DirectoryInfo info = new DirectoryInfo(path);
                FileInfo[] files = info.GetFiles("*_NestingTube.xml");
                for (int i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            try
            {
                // The revision tag names the file. For example, tag R7 gives R7_NestingTube.xml.
                // Any failure while reading or writing is logged and swallowed.
                var revistionTagValue = nestingTube.NestingTubeEntity.GetFieldValueAsString(SolrozoConstants.EntityPart.TreeItem.CLOSED_NESTING_TUBE.REVISION_TAG);
                var xmlPath = Path.Combine(path, String.Concat(revistionTagValue, "_NestingTube.xml"));
                // The CUTTING_TOOL_XML field content is written to the path, passed by ref.
                nestingTube.NestingTubeEntity.GetFieldValueInFile(SolrozoConstants.EntityPart.TreeItem.CLOSED_NESTING_TUBE.CUTTING_TOOL_XML, ref xmlPath);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "exception sur WriteFieldinFile EntityPart.TreeItem.CLOSED_NESTING_TUBE.CUTTING_TOOL_XML, \"NestinTube.xml\"", "", false);
            }
        }

        /// <summary>
        /// Copy cutting data
        /// </summary>
        private void CopyCuttingDataFromNestingList(IContext context, string workshopName, IList<IEntity> nestingList)
        {
            // For each nesting, writes every linked _CN_FILE entity's _FILE content into the
            // workshop folder as nestingName_fileName.nc. It then copies the file to the entity's
            // _DIRECTORY when that value starts with two backslashes.
            if (nestingList == null || nestingList.Count == 0)
            {
                return;
            }
            string filePath;
            string path = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), workshopName);
            foreach (IEntity nestingEnt in nestingList)
            {
                string nestingName = nestingEnt.GetFieldValueAsString(NameField);
                IEntityList cuttingFileList = context.EntityManager.GetEntityList("_CN_FILE", "_NESTING_TUBE", Wpm.Schema.Kernel.ConditionOperator.Equal, nestingEnt.Id);
                cuttingFileList.Fill(false);
                foreach (IEntity cuttingFileEnt in cuttingFileList)
                {
                    object nameValue = cuttingFileEnt.GetFieldValue(NameField);
                    // A null _NAME gives a null file name, which String.Concat treats as empty.
                    // The local file then becomes nestingName_.nc.
                    string fileName = nameValue != null ? nameValue.ToString() : null;
                    filePath = Path.Combine(path, String.Concat(nestingName, "_", fileName, ".nc"));
                    cuttingFileEnt.GetFieldValueInFile("_FILE", ref filePath);
                    string destinationDirectory = cuttingFileEnt.GetFieldValueAsString("_DIRECTORY");
                    // Only directories given as paths starting with a double backslash are copied
                    // to. Other values leave the file in the workshop folder only.
                    if (!string.IsNullOrEmpty(destinationDirectory) && destinationDirectory.StartsWith("\\\\"))
                    {
                        try
                        {
                            // The copy keeps the bare entity name, without the nesting prefix and
                            // without the .nc extension.
                            string destination = Path.Combine(destinationDirectory, fileName);
                            // Only the root of the destination path is checked to exist before
                            // copying. A missing root is both raised as an error and logged.
                            if (Directory.Exists(Path.GetPathRoot(destination)))
                            {
                                // An existing file at the destination is overwritten.
                                File.Copy(filePath, destination, true);
                            }
                            else
                            {
                                RaiseSolrozoCAMError(String.Concat("Destination directory not found : ", destination));
                                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, String.Concat("Destination directory not found : ", destination), "", "");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Copy failures are logged only. The remaining files are still
                            // processed.
                            Log.WriteLog(ex, String.Concat("Cannot copy cutting file ", filePath), "", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Transforme nesting tube list to PlateNesting objects
        /// </summary>
        private List<PlateNesting> UpdateCreatedNestingTube(MaterialData materialData, List<INestingTube> nestingList, bool byReferenceTube = false)
        {
            // Converts each wrapper nesting by reflection. A nesting with Multiplicity above 1
            // where some result has Qty above 1 is split into that many nestings of Multiplicity
            // 1, with Index 0 to n-1. Null input returns an empty list.
            List<PlateNesting> nestings = new List<PlateNesting>();
            if (nestingList != null)
            {
                // The items are handled as object because ToPlateNesting reads them only by
                // reflection.
                foreach (object nestingTube in nestingList)
                {
                    PlateNesting nesting = ToPlateNesting(nestingTube, materialData, byReferenceTube);
                    if (nesting != null)
                    {
                        nestings.Add(nesting);
                        if (nesting.Multiplicity > 1 && nesting.NestResults != null && nesting.NestResults.Any(res => res.Qty > 1))
                        {
                            int times = nesting.Multiplicity;
                            nesting.Multiplicity = 1;
                            // The original results are kept as the pool that CopyPositions drains.
                            // The list is a new list, but its items are the same result objects,
                            // so each call lowers their Qty.
                            List<PnNestResult> nestResults = nesting.NestResults.ToList();
                            // The first nesting's results are rebuilt from its positions before
                            // those positions are replaced by their split copy on the next line.
                            nesting.NestResults = SolrozoHelper.PositionsToNestResults(nesting.Positions);
                            nesting.Positions = this.CopyPositions(nesting.Positions, nestResults);
                            // The stock plate records the total use of n while each split nesting
                            // uses one bar.
                            nesting.StockPlate.TotalUsedQuantity = times;
                            nesting.StockPlate.UsedQuantity = 1;
                            // For example, with Multiplicity 3 and a part-set result of Qty 3
                            // placed once per nesting, each pass takes 1 from the pool. That gives
                            // three nestings with Index 0, 1 and 2.
                            for (int i = 1; i < times; i++)
                            {
                                List<PnPosition> newPositions = this.CopyPositions(nesting.Positions, nestResults);
                                // A copy is added only if CopyPositions returned positions. Plain
                                // positions are always copied, so only an all part-set nesting
                                // with a drained pool stops producing copies.
                                if (newPositions != null && newPositions.Count > 0)
                                {
                                    PlateNesting newNesting = new PlateNesting(nesting)
                                    {
                                        Positions = newPositions,
                                        NestResults = SolrozoHelper.PositionsToNestResults(newPositions),
                                        Index = i
                                    };
                                    nestings.Add(newNesting);
                                }
                            }
                        }
                    }
                }
            }
            return nestings;
        }

        /// <summary>
        /// Transform CAMObject to solrozo object
        /// </summary>
        private PlateNesting ToPlateNesting(object nestTubeObject, MaterialData materialData, bool byReferenceTube)
        {
            // The wrapper's NT property holds the library nesting. Name, quantity, wastes and
            // lengths are read from its properties as strings and parsed. A value that fails to
            // parse stays 0.
            object nestTube = nestTubeObject.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.NT).GetValue(nestTubeObject);
            string name = nestTube.GetType().GetProperty(SolrozoConstants.EntityPart.TreeItem.CLOSED_NESTING_TUBE.NAME).GetValue(nestTube).ToString();
            // The key is the nesting name, and it is also passed to each nest result as
            // NestingKey.
            string key = name;
            int.TryParse(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.QTY).GetValue(nestTube).ToString(), out int multiplicity);
            double.TryParse(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.NOTC).GetValue(nestTube).ToString(), out double frontWaste);
            double.TryParse(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.T).GetValue(nestTube).ToString(), out double totalWaste);
            double.TryParse(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.LU).GetValue(nestTube).ToString(), out double utilLength);
            // The value of the "duration" property is what ends up in LengthUsed.
            double.TryParse(nestTube.GetType().GetProperty("duration").GetValue(nestTube).ToString(), out double lengthUsed);
            PlateNesting plateNesting = new PlateNesting()
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = frontWaste,
                TotalWaste = totalWaste,
                UtilLength = utilLength,
                LengthUsed = lengthUsed,
                Index = 0
            };
            // Amperage is read from the wrapper object itself, not from the inner nesting, and
            // stays unset when it is null.
            object amperage = nestTubeObject.GetType().GetProperty("amperage").GetValue(nestTubeObject);
            if (amperage != null)
            {
                plateNesting.Amperage = amperage.ToString();
            }
            var NCDataObject = nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.NC).GetValue(nestTube);
            object statusObject = NCDataObject.GetType().GetProperty("Status").GetValue(NCDataObject);
            string status = statusObject.GetType().GetProperty("Value").GetValue(statusObject).ToString();
            // The CN status text picks the stage. The COUT value gives Planned, either of the two
            // remaining-material values gives Possible, and any other text gives None.
            if (status == SolrozoConstants.SolrozoModel.PlateNesting.COUT)
            {//Si pas de matière restante
                plateNesting.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Planned;
            }
            else if (status == SolrozoConstants.SolrozoModel.PlateNesting.RESTE_DE_MATIER || status == SolrozoConstants.SolrozoModel.PlateNesting.RESTE_DE_MTER)
            {//La matière continue par la suite
                plateNesting.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Possible;
            }
            else
            {
                plateNesting.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.None;
            }
            object rtCo = NCDataObject.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.RT).GetValue(NCDataObject);
            // The version comes from the VERSION property of the RT object under the CN data. It
            // defaults to 0 when parsing fails.
            int.TryParse(rtCo.GetType().GetProperty(SolrozoConstants.EntityPart.TreeItem.MACHINING_SEQUENCE.VERSION).GetValue(rtCo).ToString(), out int version);
            plateNesting.Version = version;
            if (materialData.StockPlates != null || byReferenceTube)
            {
                // Results, positions and stock plate are filled only when stock plates are given
                // or byReferenceTube is set. Otherwise they keep their defaults.
                plateNesting.NestResults = this.ToPnNestResults(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.FL).GetValue(nestTube), key, materialData);
                plateNesting.Positions = this.ToPnPositions(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.POSES).GetValue(nestTube), materialData);
                plateNesting.StockPlate = this.GetStockPlateFromFormatId(nestTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.F).GetValue(nestTube), materialData.StockPlates);
                // GetStockPlateFromFormatId never returns null, so the format id is always the
                // format's own id, matched or not.
                plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();
            }
            return plateNesting;
        }

        /// <summary>
        /// Get PnNestResult list
        /// </summary>
        private List<PnNestResult> ToPnNestResults(object nestResults, string nestingYieldingKey, MaterialData materialData)
        {
            List<PnNestResult> result = new List<PnNestResult>();
            if (nestResults != null)
            {
                // Only values that are IEnumerable<object> are read. Anything else gives an empty
                // list.
                if (nestResults is IEnumerable<object> results)
                {
                    foreach (object oResults in results)
                    {
                        PnNestResult res = this.ToPnNestResult(oResults, nestingYieldingKey, materialData);
                        if (res != null)
                        {
                            result.Add(res);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get PnNestResult entity
        /// </summary>
        private PnNestResult ToPnNestResult(object oResults, string nestingYieldingKey, MaterialData materialData)
        {
            // The part key comes from the GUID_PN property of Reference.Common when it parses as
            // an int. Otherwise it is the NestdetId of the first part whose Guid equals the result
            // key, or an empty string when no part matches.
            object fr = oResults.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnNestResult.FR).GetValue(oResults);
            string key = fr.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.KEY).GetValue(fr).ToString();
            object reference = fr.GetType().GetProperty("Reference").GetValue(fr);
            object refCommon = reference.GetType().GetProperty("Common").GetValue(reference);
            PropertyInfo guidProperty = refCommon.GetType().GetProperty(SolrozoConstants.SolrozoModel.PlateNesting.GUID_PN);
            // The type may lack the GUID_PN property. A null guid then fails the int parse and
            // falls through to the part lookup.
            string guid = guidProperty != null ? guidProperty.GetValue(refCommon).ToString() : null;
            string partKey;
            if (int.TryParse(guid, out int refId))
            {
                partKey = refId.ToString();
            }
            else
            {
                NestPart mdPart = materialData.NestParts?.FirstOrDefault(part => part.Guid == key);
                var partId = mdPart?.NestdetId.ToString();
                partKey = partId ?? String.Empty;
            }
            // A quantity that fails to parse becomes 0, and CopyPositions then treats that result
            // as empty.
            int.TryParse(oResults.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.QTY).GetValue(oResults).ToString(), out int qty);
            object typeObject = fr.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnNestResult.TY).GetValue(fr);
            int.TryParse(typeObject.GetType().GetProperty("Value").GetValue(typeObject).ToString(), out int type);
            // IsPartSet is false only when the type Value parses to 1. Any other value, including
            // a failed parse that leaves 0, counts as a part set.
            bool partSet = !(type == 1);
            return new PnNestResult() 
            { 
                Key = key, 
                NestingKey = nestingYieldingKey, 
                PartKey = partKey, 
                Qty = qty, 
                IsPartSet = partSet 
            };
        }

        /// <summary>
        /// Get PnPoistions entities
        /// </summary>
        private List<PnPosition> ToPnPositions(object positions, MaterialData materialData)
        {
            // Null or non-enumerable input gives an empty list. Positions that convert to null are
            // dropped.
            var posPniles = new List<PnPosition>();
            if (positions != null && positions is IEnumerable<object> enumPos)
            {
                foreach(var pos in enumPos)
                {
                    PnPosition p = ToPnPosition(pos, materialData);
                    if (p != null)
                    {
                        posPniles.Add(p);
                    }
                }
            }
            return posPniles;
        }

        /// <summary>
        /// ToPnPosition
        /// </summary>
        private PnPosition ToPnPosition(object pos, MaterialData materialData)
        {
            //On n'exporte pas les positions liée à un ensemble sauf si elle est la tête de l'ensemble
            if (pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.REF).GetValue(pos).GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.REF4) == null)
            {//Pas une position liée à un Set de pièce
                // The test is whether the runtime type of the REF value declares a REF4 property,
                // not what that property holds. Positions whose type has it convert to null and
                // are dropped.
                return ToPnNestResult(pos, materialData);
            }
            return null;
        }

        /// <summary>
        /// ToPnNestResult 
        /// </summary>
        private PnPosition ToPnNestResult(object pos, MaterialData materialData)
        {
            // Despite its name, it returns a PnPosition. It walks the SET collection of the
            // referenced position and returns the first set part that converts, or null when there
            // is none or SET is not enumerable.
            PnPosition p = null;
            object refPosition = pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.REFERENCY).GetValue(pos);
            object set = refPosition.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.SET).GetValue(refPosition);
            if (set != null && set is IEnumerable<object> setParts)
            {
                foreach (object ens2 in setParts)
                {
                    if (ens2 != null)
                    {
                        p = ToPnPosition(pos, ens2, materialData);
                        if (p != null)
                        {
                            return p;
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// ToPnPosition
        /// </summary>
        private PnPosition ToPnPosition(object pos, object setPart, MaterialData materialData)
        {
            // The position key is the ID of the REFERENCY3 object. The part key is looked up by
            // reference tube id first, then by the Reference.Common Id read as a NestdetId.
            object refCommon = setPart.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.REFERENCY3).GetValue(setPart);
            object refTube = setPart.GetType().GetProperty("RefTube").GetValue(setPart);
            string refTubeId = refTube.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.ID).GetValue(refTube).ToString();
            string key = refCommon.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.ID).GetValue(refCommon).ToString();
            // Search symply for referenceTube id
            var nestPart = materialData.NestParts?.FirstOrDefault(nst => nst.Guid == refTubeId);
            // The first part whose Guid equals the reference tube id gives its NestdetId as the
            // part key.
            string partKey = nestPart != null
                ? nestPart.NestdetId.ToString()
                : String.Empty;
            if (string.IsNullOrEmpty(partKey))
            {
                object reference = setPart.GetType().GetProperty("Reference").GetValue(setPart);
                object common = reference.GetType().GetProperty("Common").GetValue(reference);
                PropertyInfo idProperty = common.GetType().GetProperty("Id");
                string plmId = idProperty != null ? idProperty.GetValue(common).ToString() : null;
                // The fallback only confirms that a part with this NestdetId exists. It then uses
                // that same number, or an empty string when no part has it.
                if (int.TryParse(plmId, out int plmNestdetId))
                {
                    var plmPart = materialData.NestParts?.FirstOrDefault(nst => nst.NestdetId == plmNestdetId);
                    partKey = plmPart != null
                        ? plmPart.NestdetId.ToString()
                        : String.Empty;
                }
            }
            double.TryParse(pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.PX).GetValue(pos).ToString(), out double posx);
            double.TryParse(pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.A).GetValue(pos).ToString(), out double angle);
            bool.TryParse(pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.SY).GetValue(pos).ToString(), out bool symy);
            bool.TryParse(pos.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnPosition.SZ).GetValue(pos).ToString(), out bool symz);
            // A REFS value other than 1, including a failed parse that leaves 0, marks the
            // position as part of a set. Its own key becomes PartSetKey, and CopyPositions later
            // splits such positions.
            int.TryParse(refCommon.GetType().GetProperty(SolrozoConstants.SolrozoModel.PnNestResult.REFS).GetValue(refCommon).ToString(), out int refTubeInt);
            PnPosition pnPosition = new PnPosition()
            {
                Key = key,
                PartKey = partKey,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(posx, 0.01, false),
                SymZ = symz,
                SymY = symy
            };
            if (refTubeInt != 1)
            {
                pnPosition.PartSetKey = key;
            }
            // Angles of 180 or more in absolute value are shifted by 180 and reduced with C# %,
            // which keeps the sign of the dividend. For example, 270 gives 90, 190 gives 10 and
            // -200 gives -20.
            if (System.Math.Abs(angle) >= 180.0)
            {
                pnPosition.Angle = (pnPosition.Angle - 180.0) % 360.0;
            }
            return pnPosition;
        }

        /// <summary>
        /// Get stockPlate from the nesting format
        /// </summary>
        private StockPlate GetStockPlateFromFormatId(object f, List<StockPlate> stockPlateList)
        {
            // Builds a new plate from the format's properties: h gives Length, m gives Id, k gives
            // UsedQuantity, l gives Quantity, and the name under d.p, read as an int, gives
            // ProfileId. Parse failures leave 0.
            StockPlate result = null;
            double.TryParse(f.GetType().GetProperty("h").GetValue(f).ToString(), out double length);
            int.TryParse(f.GetType().GetProperty("m").GetValue(f).ToString(), out int formatId);
            int.TryParse(f.GetType().GetProperty("k").GetValue(f).ToString(), out int usedQuantity);
            int.TryParse(f.GetType().GetProperty("l").GetValue(f).ToString(), out int quantity);
            object profileObject = f.GetType().GetProperty("d").GetValue(f);
            object profile = profileObject.GetType().GetProperty("p").GetValue(profileObject);
            PropertyInfo idProperty = profile.GetType().GetProperty("name");
            string profileText = idProperty != null ? idProperty.GetValue(profile).ToString() : null;
            int.TryParse(profileText, out int profileId);
            result = new StockPlate
            {
                Id = formatId,
                Length = length,
                UsedQuantity = usedQuantity,
                Quantity = quantity,
                ProfileId = profileId
            };
            // When a given stock plate has the same id, its material data, thickness and order
            // copy over, and its ProfileId replaces the one read from the format. Without a match,
            // those fields keep their defaults.
            StockPlate stockPlate = stockPlateList != null ? stockPlateList.Where((StockPlate plate) => plate.Id == formatId).FirstOrDefault() : null;
            if (stockPlate != null)
            {
                result.MaterialCode = stockPlate.MaterialCode;
                result.MaterialId = stockPlate.MaterialId;
                result.ProfileId = stockPlate.ProfileId;
                result.Thickness = stockPlate.Thickness;
                result.Commande = stockPlate.Commande;
            }
            return result;
        }
        #endregion
        #endregion
        #endregion
    }
}
