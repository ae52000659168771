/*
 * Imports tube parts from CAD files as workshop reference tubes, then turns those tubes into
 * machinable tubes with automatic tooling, reporting progress and errors through the base class
 * events. ImportStepFileList resolves the cutting machine, its default condition and a material.
 * It creates tubes from each part's file and returns a new MaterialData whose parts carry the
 * first created tube's entity id as their Guid. CreateMachinableTubeList parses those Guids back
 * as long ids, resolves a cut condition and creates the machinable tubes in one transaction before
 * tooling them. Both methods share the lazily created reference tube manager and the context held
 * by the instance.
 */
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, Interface.ISolrozoCamTubeManager
    {
        private const string EntityReferenceTableName = "_REFERENCE_TUBE";

        private const string EntityToProduceReferenceTableName = "_TO_PRODUCE_REF_TUBE";

        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";

        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";

        private const string EntityClosedNestingTable = "_CLOSED_NESTING_TUBE";

        private const string NestingTableUserLabel = "_REFERENCE";

        private const string EntityNestingTableName = "_NAME";

        /// <summary>
        /// The parameterless constructor leaves this null, so SolrozoCamContext must be set before
        /// either import method runs, because both read its Context without a null check.
        /// </summary>
        private Interface.ISolrozoCamContext camContext;

        private IActcutReferenceTubeManager referenceTubeManager;

        public Interface.ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return camContext;
            }
            set
            {
                camContext = value;
            }
        }

        /// <summary>
        /// Created on first access and then reused, so every call on this instance goes through the
        /// same reference tube manager.
        /// </summary>
        private IActcutReferenceTubeManager ReferenceTubeManager
        {
            get
            {
                if (referenceTubeManager == null)
                {
                    referenceTubeManager = ActcutReferenceTubeManager.Create();
                }
                return referenceTubeManager;
            }
        }

        public SolrozoCamTubeManager()
        {
        }

        public SolrozoCamTubeManager(Interface.ISolrozoCamContext solrozoCamContext)
            : this()
        {
            camContext = solrozoCamContext;
        }

        /// <summary>
        /// Wraps each nesting tube found for the name in a NestingTube; returns null rather than an
        /// empty list when the lookup gives null or nothing.
        /// </summary>
        public List<InterfaceSolrozoCam.INestingTube> GetNestingStages(string nestingName)
        {
            List<Actcut.TubeNestingManager.INestingTube> list = GetNestingTubeList(nestingName);
            if (list != null && list.Any())
            {
                List<InterfaceSolrozoCam.INestingTube> list2 = new List<InterfaceSolrozoCam.INestingTube>();
                foreach (Actcut.TubeNestingManager.INestingTube item in list)
                {
                    list2.Add(new NestingTube(item));
                }
                return list2;
            }
            return null;
        }

        /// <summary>
        /// Returns null, after raising an error, when there are no parts, no matching cutting
        /// machine, no default condition or no material; otherwise it returns a new MaterialData
        /// listing only the parts that produced tubes.
        /// </summary>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord(32239));
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(32221) + "\n" + Traduction.TradWord(32374));
            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(camContext);
            IContext context = this.SolrozoCamContext.Context.ToContext();
            ISolidIdentifierEngine solidIdentifierEngine = null;
            SolrozoCamCuttingMachine wrapperObject;
            ICut3DMachine wsObject;
            // The solid identifier engine is built once per import and passed by ref to every
            // CreateTubesFromCADFile call, so all parts share it.
            if (GetCurrentCuttingMachine(materialData.WsName, out wrapperObject, out wsObject))
            {
                solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
                solidIdentifierEngine.AllowGenerateNewSection = true;
            }
            else
            {
                RaiseSolrozoCAMError(Traduction.TradWord(32322)+ materialData.WsName+Traduction.TradWord(32337));
                return null;
            }
            IEntity entity;
            if (!GetDefaultCondition(context, wrapperObject, out entity))
            {
                RaiseSolrozoCAMError(Traduction.TradWord(32302)+ wrapperObject.DefaultValue+Traduction.TradWord(32337));
                return null;
            }
            long id = entity.Id;
            // The material is looked up by grade and thickness first; when that fails, a quality
            // for the grade code alone is found or created, and the import stops only if both give
            // nothing.
            IEntity entity2 = solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true)?.ToEntity();
            if (entity2 == null)
            {
                entity2 = solrozoCamMaterialManager.FindOrCreateQuality(materialData.MaterialCode);
            }
            if (entity2 == null)
            {
                RaiseSolrozoCAMError(Traduction.TradWord(32322) + wrapperObject.DefaultValue + Traduction.TradWord(32306) + materialData.MaterialCode + Traduction.TradWord(32279));
                return null;
            }
            long id2 = entity2.Id;
            // 1-based position used in the "num of Count" progress messages.
            int num = 1;
            // The result carries only NestParts; the other fields keep the values the constructor
            // gives them.
            MaterialData materialData2 = new MaterialData(new UnitConverter())
            {
                NestParts = new List<NestPart>()
            };
            // Starts null and is passed by ref to each CAD import, then checked after every part
            // so its messages are reported under that part's name.
            IErrorMessageList errorMessageList = null;
            foreach (NestPart nestPart in materialData.NestParts)
            {
                string text = nestPart.DprFilePath;
                // A part whose file is missing is reported and skipped, and the loop goes on with
                // the next part.
                if (!File.Exists(text))
                {
                    RaiseSolrozoCAMError(Traduction.TradWord(32755) + text);
                    continue;
                }
                IEnumerable<IEntity> enumerable = ReferenceTubeManager.CreateTubesFromCADFile(context, text, id2, id, ref solidIdentifierEngine, ref errorMessageList);
                if (enumerable != null && enumerable.Count() > 0)
                {
                    // Guid holds the first tube's entity id as text, e.g. id 4521 becomes "4521",
                    // which CreateMachinableTubeList later parses back with long.TryParse.
                    NestPart nestPart2 = new NestPart
                    {
                        PartId = nestPart.PartId,
                        Guid = enumerable.First().Id.ToString()
                    };
                    // The tube fields are written to the incoming part, not to nestPart2, so the
                    // caller's MaterialData is updated as well.
                    SetNestingTubesNestPartFields(nestPart, enumerable.ToList(), encoder);
                    materialData2.NestParts.Add(nestPart2);
                    RaiseSolrozoMessageEvent(string.Format(Traduction.TradWord(32705), num, materialData.NestParts.Count, enumerable.First().DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(string.Format(Traduction.TradWord(32721), num, materialData.NestParts.Count, nestPart.PartName, Traduction.TradWord(32699)));
                }
                // Messages collected by the import are joined one per line after the part name and
                // raised as a single error.
                if (errorMessageList != null)
                {
                    if (errorMessageList.Count > 0)
                    {
                        string text2 = nestPart.PartName + Traduction.TradWord(32649);
                        IErrorMessageList errorMessageList2 = errorMessageList;
                        string text3 = text2 + string.Join(Environment.NewLine, ((IEnumerable<IErrorMessage>)errorMessageList2).Select(item => item.Message));
                        RaiseSolrozoCAMError(text3);
                    }
                }
                num++;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(32668) + "\n" + Traduction.TradWord(32374));
            return materialData2;
        }

        /// <summary>
        /// Returns false only for early failures: no parts, no cutting machine, no cut condition or
        /// no default condition. Once past these it returns true, even if some tubes or the tooling
        /// fail.
        /// </summary>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord(31677));
                return false;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(31488) + ":\n" + Traduction.TradWord(25805));
            IContext context = this.SolrozoCamContext.Context.ToContext();
            SolrozoCamCuttingMachine wrapperObject;
            ICut3DMachine wsObject;
            if (!GetCurrentCuttingMachine(materialData.WsName, out wrapperObject, out wsObject))
            {
                RaiseSolrozoCAMError(Traduction.TradWord(25811) + materialData.WsName + Traduction.TradWord(25791));
                return false;
            }
            IEntity entity = null;
            // An Amperage of -1 skips FindMaterial and goes straight to FindCutCondition.
            // Otherwise FindCutCondition is tried only when FindMaterial returns null.
            if (materialData.Amperage != -1)
            {
                entity = FindMaterial(wsObject, materialData);
            }
            if (entity == null && !FindCutCondition(wsObject, materialData, out entity))
            {
                RaiseSolrozoCAMError(Traduction.TradWord(25780) + materialData.MaterialCode + Traduction.TradWord(25753) + materialData.WsName + Traduction.TradWord(25791));
                return false;
            }
            long fillerWeldingParameterId = entity.Id;
            IEntity entity2;
            if (!GetDefaultCondition(context, wrapperObject, out entity2))
            {
                RaiseSolrozoCAMError(Traduction.TradWord(25748) + wrapperObject.DefaultValue + Traduction.TradWord(25791));
                return false;
            }
            // One transaction covers every machinable tube created in the loop and is saved once
            // afterwards.
            Transaction transaction = context.CreateTransaction() as Transaction;
            List<IEntity> list = new List<IEntity>();
            // The default condition supplies both the cell id and the name given to each
            // machinable tube, while the cut condition found above supplies CutConditionId.
            NewMachinableTubeData newMachinableTubeData = new NewMachinableTubeData
            {
                Cut3dCellId = entity2.Id,
                CutConditionId = fillerWeldingParameterId,
                IsReversedConfiguration = false,
                Name = entity2.DefaultValue
            };
            int num = 1;
            foreach (NestPart nestPart in materialData.NestParts)
            {
                // Parts whose Guid is not a valid long id are skipped without any message.
                if (long.TryParse(nestPart.Guid, out var result))
                {
                    IEntity entity3 = context.EntityManager.GetEntity(result, typeof(ITube).FullName);
                    // A missing tube is reported and skipped.
                    if (entity3 == null)
                    {
                        RaiseSolrozoCAMError($"Impossible de recupérer le tube {result} de l'atelier {materialData.WsName} ");
                        num++;
                        continue;
                    }
                    // A null result is reported as a progress message, not an error, and the tube
                    // is left out of the list passed to tooling.
                    IEntity entity4 = ReferenceTubeManager.CreateMachinableTube(transaction, entity3, newMachinableTubeData);
                    if (entity4 != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format(Traduction.TradWord(25897), num, materialData.NestParts.Count, entity4.DefaultValue));
                        list.Add(entity4);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(string.Format(Traduction.TradWord(25897), num, materialData.NestParts.Count, Traduction.TradWord(25913)));
                    }
                    num++;
                }
            }
            // Saving comes before AutoTooling, which receives only the machinable tubes that were
            // created.
            transaction.Save();
            RaiseSolrozoMessageEvent(Traduction.TradWord(25918) + Traduction.TradWord(31488) + ":\n" + Traduction.TradWord(25906));
            // The tooling outcome is only reported through messages and does not change the return
            // value.
            if (AutoTooling(context, list))
            {
                RaiseSolrozoMessageEvent(Traduction.TradWord(25918) + Traduction.TradWord(25906) + ":\n" + Traduction.TradWord(26352));
            }
            else
            {
                RaiseSolrozoMessageEvent(Traduction.TradWord(25918) + Traduction.TradWord(25906) + ":\n" + Traduction.TradWord(25913));
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord(26233) + ":\n" + Traduction.TradWord(25805));
            return true;
        }
    }
}
