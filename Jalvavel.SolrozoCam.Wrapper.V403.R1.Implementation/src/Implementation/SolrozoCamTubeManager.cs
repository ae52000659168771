/*
 * Connects the CAM wrapper's tube workflow to the Actcut tube managers. It imports STEP profiles
 * as reference tubes, turns those into machinable tubes for a chosen workstation, and reads staged
 * nesting lists. ImportStepFileList resolves the workstation, its saw condition and the material,
 * then creates reference tubes file by file. It returns a MaterialData whose parts carry the first
 * new tube id as their Guid. CreateMachinableTubeList takes such a list, parses each Guid back to
 * an entity id, and creates machinable tubes in one transaction before running auto tooling.
 * Failures found by the checks are raised as error events and end in a null or false result, while
 * progress is raised as message events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base.Model;
using Actcut.TubeModelManager;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System.IO;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeNestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Entity type keys; EntityReferenceTube is the type under which CreateMachinableTubeList
        /// looks up the ids stored in each part's Guid.
        /// </summary>
        const string EntityReferenceTube = "_REFERENCE_TUBE";
        const string EntityToProduceReferenceTube = "_TO_PRODUCE_REF_TUBE";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
        const string EntityClosedNestingTable = "_CLOSED_NESTING_TUBE";
        const string Reference = "_REFERENCE";
        const string NameDefaultValue = "_NAME";

        /// <summary>
        /// Must be set before ImportStepFileList or CreateMachinableTubeList is called, since both
        /// dereference its Context; the parameterless constructor leaves it null.
        /// </summary>
        private ISolrozoCamContext m_SolrozoCamContext;
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return m_SolrozoCamContext; }
            set { m_SolrozoCamContext = value; }
        }

        private IActcutReferenceTubeManager m_ReferenceTubeManager;
        IActcutReferenceTubeManager ReferenceTubeManager
        {
            get
            {
                // Created lazily on first access and kept, so every later call in this instance
                // shares the same Actcut manager.
                var referenceTubeManager = m_ReferenceTubeManager;
                if (referenceTubeManager == null)
                {
                    m_ReferenceTubeManager = ActcutReferenceTubeManager.Create();
                }
                return m_ReferenceTubeManager;
            }
        }

        public SolrozoCamTubeManager() { }
        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this() { this.SolrozoCamContext = solrozoCamContext; }

        /// <summary>
        /// Récupère la (ou les) liste(s) imbriquées
        /// </summary>
        /// <param name="nestingName"></param>
        /// <returns> Liste des tubes imbriqués ou null si rien n'est trouvé </returns>
        public List<InterfaceSolrozoCam.INestingTube> GetNestingStages(string nestingName)
        {
            // Returns null both when the lookup gives null and when it gives an empty list, so
            // callers never receive an empty list.
            var stagingNestingTubes = GetNestSetTubesList(nestingName);

            if (stagingNestingTubes != null && stagingNestingTubes.Any())
            {
                var nestingTables = new List<InterfaceSolrozoCam.INestingTube>();
                foreach (var stagingNestingTube in stagingNestingTubes)
                {
                    // Each staged entry is wrapped one-to-one, keeping the order of the lookup.
                    nestingTables.Add(new ImplementationSolrozoCam.NestingTube(stagingNestingTube));
                }

                return nestingTables;

            }

            return null;
        }

        /// <summary>
        /// Import des profils à partir des fichiers step
        /// </summary>
        /// <param name="materialData"></param>
        /// <returns></returns>
        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            // A null or empty part list stops the import before any workstation or material
            // lookup, with an error event and a null result.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {

                RaiseSolrozoCAMError("Liste des fichiers step vide");
                return null;
            }

            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Import liste des profils") + " : " + ValvoNia.Base.Traduction.TradWord("Début"));

            var context = this.SolrozoCamContext.Context.ToContext();
            // A single engine is created for the whole import and passed by ref to every
            // CreateTubesFromCADFile call, so all files share it; new sections may be generated
            // when no existing one matches.
            var solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);
            solidIdentifierEngine.AllowGenerateNewSection = true;

            Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine algeCuttingMachines;
            ICut3DMachine cut3dMachine;
            // The workstation is resolved by name, and its model supplies the saw condition below.
            if (!this.GetMachine(materialData.WsName, out algeCuttingMachines, out cut3dMachine))
            {
                RaiseSolrozoCAMError("Poste d'import inexistant : " + materialData.WsName + " pour la copie des profils");
                return null;
            }

            IEntity cuttingMachine;
            // The saw condition entity supplies the cutting machine id passed to every tube
            // creation.
            if (!GetSawCondition(context, algeCuttingMachines, out cuttingMachine))
            {
                RaiseSolrozoCAMError("Dossier de création impossible : " + ((SolrozoCamBaseModel)algeCuttingMachines).DefaultValue + " pour la copie des profils");
                return null;
            }

            IEntity material = null;

            SolrozoCamMaterialManager tmpSolrozoCamMaterialManager = new SolrozoCamMaterialManager(m_SolrozoCamContext);
            // The quality is looked up or created only when a material with this grade and
            // thickness already exists; otherwise material stays null and the import stops below.
            if (tmpSolrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) != null)
                material = tmpSolrozoCamMaterialManager.FindOrCreateQuality(materialData.MaterialCode);

            if (material == null)
            {
                RaiseSolrozoCAMError("Poste d'import inexistant : " + ((SolrozoCamBaseModel)algeCuttingMachines).DefaultValue + " - matière " + materialData.MaterialCode + " inexistante");
                return null;
            }

            var keyManipulationMaterial= material.Id;

            // The returned list holds only the parts that produced at least one tube, so it can be
            // shorter than the input.
            var materialTubeData = new MaterialData(new UnitConverter());
            materialTubeData.NestParts = new List<NestPart>();

            IErrorMessageList errorMessageList = null;
            int nb = 1;
            foreach (var nestpart in materialData.NestParts)
            {
                string stepFile = nestpart.DprFilePath;

                // A missing file is reported and skipped, and the loop moves on to the next part.
                if (!File.Exists(stepFile))
                {
                    RaiseSolrozoCAMError("Fichier à importer inexistant : " + stepFile);
                    continue;
                }

                // One CAD file may yield several tubes; the material and cutting machine ids found
                // above apply to all of them.
                var insertList = ReferenceTubeManager.CreateTubesFromCADFile(context, stepFile, keyManipulationMaterial, cuttingMachine.Id, ref solidIdentifierEngine, ref errorMessageList);
                if (insertList != null && insertList.Count() > 0)
                {

                    // Guid holds the first tube's id as text, e.g. id 4512 becomes "4512", which
                    // CreateMachinableTubeList later reads back with long.TryParse.
                    var inserted = new NestPart
                    {
                        PartId = nestpart.PartId,
                        Guid = insertList.First().Id.ToString()
                    };

                    FillNestPartProperties(nestpart, insertList.ToList(), encoder);

                    materialTubeData.NestParts.Add(inserted);

                    RaiseSolrozoMessageEvent(string.Format("Insertion du profil n° : {0}/{1} - {2}", nb, materialData.NestParts.Count, insertList.First().DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(string.Format("Insertion du profil n° : {0}/{1} - {2} - {3}", nb, materialData.NestParts.Count, nestpart.PartName, Traduction.TradWord("Echec")));
                }

                // The error list is shared by ref across all calls and checked after each part,
                // whether or not that part produced tubes.
                if (errorMessageList != null && errorMessageList.Count > 0)
                {
                    var errorMessage = nestpart.PartName + " - Erreur d'import du profil : " + string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                    RaiseSolrozoCAMError(errorMessage);
                }

                nb++;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Import liste des profils") + " : " + Traduction.TradWord("Fin"));

            return materialTubeData;
        }

        /// <summary>
        /// Crée les profils usinés de la liste pour le poste demandé
        /// </summary>
        /// <param name="materialData"> liste des profils importés et poste de découpe </param>
        /// <returns></returns>
        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            // Stays false until the workstation, cut condition and saw condition have all been
            // resolved.
            bool success = false;
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {

                RaiseSolrozoCAMError("Liste des fichiers step vide");
                return success;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Copie liste des profils") + " : " + Traduction.TradWord("Début"));
            var context = this.SolrozoCamContext.Context.ToContext();

            SolrozoCamCuttingMachine algeCuttingMachines;
            ICut3DMachine cut3dMachine;
            if (!this.GetMachine(materialData.WsName, out algeCuttingMachines, out cut3dMachine))
            {
                RaiseSolrozoCAMError("Poste d'import inexistant : " + materialData.WsName + " pour la copie des profils");
                return success;
            }

            IEntity cutConditionEntity = null;
            // An Amperage of -1 skips the candidate lookup; e.g. with 120, GetCandidate is tried
            // first and the material condition is used only if it returns null.
            if (materialData.Amperage != -1)
            {
                cutConditionEntity = GetCandidate(cut3dMachine, materialData);
            }

            if (cutConditionEntity == null)
            {
                if (!GetMaterialCondition(cut3dMachine, materialData, out cutConditionEntity))
                {
                    RaiseSolrozoCAMError("Pas de condition de découpe : " + materialData.MaterialCode + " pour le poste " + materialData.WsName + " pour la copie des profils");
                    return success;
                }
            }

            // Every machinable tube created below uses this single cut condition.
            long cutConditionId = cutConditionEntity.Id;

            IEntity cuttingMachine;
            if (!GetSawCondition(context, algeCuttingMachines, out cuttingMachine))
            {
                RaiseSolrozoCAMError("Machine de coupe inexistante : " + ((SolrozoCamBaseModel)algeCuttingMachines).DefaultValue + " pour la copie des profils");
                return success;
            }

            // All tubes are created in one transaction saved after the loop; success becomes true
            // here, so individual tube failures do not turn the result false.
            var tran = (Transaction)context.CreateTransaction();
            success = true;

            // The same creation data is reused for every tube: same cell, same condition, not
            // reversed, and named after the cutting machine's DefaultValue.
            var dataNewMachinableTube = new NewMachinableTubeData()
            {
                Cut3dCellId = cuttingMachine.Id,
                CutConditionId = cutConditionId,
                IsReversedConfiguration = false,
                Name = cuttingMachine.DefaultValue,
            };
            var entities = new List<IEntity>();

            int nb = 1;
            foreach (var nestpart in materialData.NestParts)
            {
                long mytubeXref;
                // Parts whose Guid is not a number are skipped without an error event.
                if (long.TryParse(nestpart.Guid, out mytubeXref))
                {
                    // The lookup is limited to the reference tube entity type, so an id of another
                    // type comes back as null and is reported.
                    var tube = context.EntityManager.GetEntity(mytubeXref, EntityReferenceTube);
                    if (tube == null)
                    {
                        RaiseSolrozoCAMError(string.Format("Entité non trouvée [{0}] pour création profil usiné pour le poste [{1}]", mytubeXref, materialData.WsName));
                        nb++;
                        continue;
                    }
                    // Only successful results are collected, so auto tooling runs on created tubes
                    // alone.
                    var result = ReferenceTubeManager.CreateMachinableTube(tran, tube, dataNewMachinableTube);
                    if (result != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format("Création du profil usiné n° : {0}/{1} - {2}", nb, materialData.NestParts.Count, result.DefaultValue));
                        entities.Add(result);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(string.Format("Création du profil usiné n° : {0}/{1} - {2}", nb, materialData.NestParts.Count, Traduction.TradWord("Echec")));
                    }

                    nb++;
                }
            }

            // The transaction is saved before GenerateAutoTooling receives the created entities.
            tran.Save();

            RaiseSolrozoMessageEvent("\t" + Traduction.TradWord("Copie liste des profils") + " : " + Traduction.TradWord("Nombre de profils usinés créés"));
            // The auto tooling outcome is only reported as a message and does not change the
            // returned value.
            if (!GenerateAutoTooling(context, entities))
            {
                RaiseSolrozoMessageEvent("\t" + Traduction.TradWord("Nombre de profils usinés créés") + " : " + Traduction.TradWord("Echec"));
            }
            else
            {
                RaiseSolrozoMessageEvent("\t" + Traduction.TradWord("Nombre de profils usinés créés") + " : " + Traduction.TradWord("Fin"));
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Copie liste des profils") + " : " + Traduction.TradWord("Fin"));

            return success;
        }
    }
}
