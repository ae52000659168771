using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Entity = Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam.Entity;
using IEntity = Wpm.Implement.Manager.IEntity;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using Math = System.Math;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    ///     Classe de gestion des pièces dans SolrozoCAM
    /// </summary>
    public class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        #region Membres privés

        #region Constantes

        /// <summary>
        ///     Constantes BD SolrozoJob
        /// </summary>
        private const string ITEM_REFERENCE = "_REFERENCE";

        private const string ITEM_NAME = "_NAME";
        private const string ITEM_DEFAULT_CUTMACHINETYPE = "_DEFAULT_CUT_MACHINE_TYPE";
        private const string ITEM_MATERIAL = "_MATERIAL";
        private const string ITEM_MACHINABLE_PART = "_MACHINABLE_PART";
        private const string ITEM_CUTMACHINETYPE = "_CUT_MACHINE_TYPE";
        private const string ITEM_PART_TOPRODUCE = "_TO_PRODUCE_REFERENCE";
        private const string ITEM_PREPARATION = "_PREPARATION";
        private const string ITEM_NEST_REF = "_NESTED_REFERENCE";

        /// <summary>
        ///     Constantes de filtres
        /// </summary>
        private const string ITEM_SHEET = "_SHEET";

        #endregion

        #region Variables

        /// <summary>
        ///     Instance Contexte SolrozoCam
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;

        /// <summary>
        ///     Machine de coupe
        /// </summary>
        private SolrozoCamCuttingMachine _solrozoCamCuttingMachine;

        /// <summary>
        ///     Liste des pièces ajoutées par Cam3D sur la machine sélectionnée
        /// </summary>
        private List<SolrozoCamPart> _partBradavan;

        /// <summary>
        ///     Instance du Drafter SolrozoCAM
        /// </summary>
        private ISolrozoCamDrafter _drafter;

        /// <summary>
        ///     Instance de LoadSolrozoCAM
        /// </summary>
        private SolrozoCamUtil _loadSolrozoCAM;

        /// <summary>
        ///     Indicateur de ISolrozoCamBase Customisé
        /// </summary>
        private bool _customizedMethod;

        #endregion

        #endregion

        #region Membres privés - Propriétés

        /// <summary>
        ///     Retourne la personnalisation SolrozoJob/DbFab
        /// </summary>
        private SolrozoCamUtil LoadSolrozoCAM
        {
            get
            {
                // The utility is created lazily, on first access.
                if (_loadSolrozoCAM == null) _loadSolrozoCAM = new SolrozoCamUtil();

                return _loadSolrozoCAM;
            }
        }

        #endregion

        #region Membres publics - Propriétés

        /// <summary>
        ///     Contexte SolrozoCam
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get => _solrozoCamContext;
            set => _solrozoCamContext = value;
        }

        /// <summary>
        ///     Machine de coupe
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get => _solrozoCamCuttingMachine;
            set => _solrozoCamCuttingMachine = value;
        }

        /// <summary>
        ///     Instance du Drafter
        /// </summary>
        public ISolrozoCamDrafter Drafter
        {
            get
            {
                // The drafter is built on first use with the model and machine ids current at that
                // moment. Changing the context or machine afterwards does not rebuild it.
                if (_drafter == null)
                    _drafter = new SolrozoCamDrafter(
                        LoadSolrozoCAM.SolrozoCamBinPath,
                        SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Model.Id32,
                        Convert.ToInt32(_solrozoCamCuttingMachine.Id));

                return _drafter;
            }
        }

        /// <summary>
        ///     Liste des pièces ajoutées par Cam3D sur la machine sélectionnée
        /// </summary>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                if (_solrozoCamContext != null)
                {
                    // The list is queried again on every access and replaces the cached field. It
                    // is null when there is no context.
                    var nsts = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                        bu.xn(18329), bu.xn(18318), ConditionOperator.Equal,
                        _solrozoCamCuttingMachine.Id);
                    nsts.Fill(false);
                    _partBradavan = nsts.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                    return _partBradavan;
                }

                return null;
            }
        }

        /// <summary>
        ///     Personnalisation SolrozoCam/DbFab
        /// </summary>
        public bool CustomizedMethod
        {
            get => _customizedMethod;
            set => _customizedMethod = value;
        }

        #endregion

        #region Constructeur

        /// <summary>
        ///     Constructeur vide
        /// </summary>
        public SolrozoCamPartManager()
        {
        }

        /// <summary>
        ///     Constructeur
        /// </summary>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine) : this(
            solrozoCamContext)
        {
            _solrozoCamCuttingMachine = solrozoCamCuttingMachine;
        }

        /// <summary>
        ///     Constructeur
        /// </summary>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            _solrozoCamContext = solrozoCamContext;
        }

        #endregion

        #region Méthodes

        #region Membres publics - Méthodes - ISolrozoCamPartManager

        /// <summary>
        ///     Met à jour la pièce qui doit être fabriquée dans SolrozoCAM à partir du fichier Cam3D (version Cam3D)
        ///     Renvoi True si la pièce a été correctement importée dans SolrozoCAM
        /// </summary>
        /// <param name="cuttingMachineManager">Gestionnaire de machines de découpe</param>
        /// <param name="partCam3D">Cam3D à transcrire</param>
        /// <param name="partAction"><see cref="ExportPartAction" /></param>
        /// <param name="partGuid">Guid de la pièce à transcrire</param>
        /// <param name="previewFile">Fichier image de prévisualisation</param>
        /// <param name="toolingGrants">Instance de SolrozoCamDrafterToolingGrants</param>
        /// <param name="materialCodeName">Nom de matière</param>
        /// <param name="bradavanStartingPoints">Liste des points d'amorce</param>
        /// <param name="partTools">Listes d'outillages</param>
        /// <returns>True si la pièce a été correctement importée dans SolrozoCAM</returns>
        public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D,
            ExportPartAction partAction, string partGuid, string previewFile,
            SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName,
            List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
        {
            #region Variables

            bool HoleUpdate;
            Part part;

            IEntity fragment;
            IEntity materialEntity, defaultEntity;

            SolrozoCamMaterialManager materialManager;

            IActcutReferenceManager actcutRM;
            Actcut.ResourceManager.ICutMachine cutMachine;
            Action<int> updateMethod;

            #endregion

            Log.WriteLog(LogEventType.Information, "Nest : " + partGuid + " - début de PartExportFromCam3D");

            HoleUpdate = false;
            // partTools is set to null first, so every early return leaves it null.
            partTools = null;

            materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

            actcutRM = ActcutReferenceManager.Create();

            cutMachine =
                SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));
            // Each early return below gives false, and nothing is written to the database before
            // this point.
            if (cutMachine == null)
                return HoleUpdate;

            // Only the first part of the Cam3D project structure is exported.
            part = partCam3D.ProjectStructure.Parts.GetFirst();
            if (part == null)
                return HoleUpdate;

            var profile = part.GetProfile();
            if (profile == null)
                return HoleUpdate;

            materialEntity =
                SolrozoCamHelper.ToEntity(
                    materialManager.FindMaterialFromGradeAndThickness(materialCodeName, profile.GetThickness(), true, false));

            if (materialEntity == null)
                return HoleUpdate;

            // Without a default cutting condition for this material on the machine, nothing is
            // created.
            defaultEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);

            if (defaultEntity == null)
                return HoleUpdate;

            // This is the default that mpEnt is looked up with when no branch assigns it.
            var fragmentId = -1L;

            // The customisation flag must be copied to the drafter before any DrawPart or
            // PrepareChanfer call in this method.
            Drafter.CustomizedMethod = CustomizedMethod;

            updateMethod = GetActcutReferenceUpdateMethod(actcutRM);

            fragment = GetMachinablePart(partGuid, materialEntity.Id);

            // AddInnerHole runs for every action except CreatePart and except UpdatePart on a part
            // that has no machinable part for this material. Those two cases take the else branch
            // below.
            if (partAction != ExportPartAction.Create &&
                (partAction != ExportPartAction.Update || fragment != null))
            {
                Log.WriteLog(LogEventType.Information,
                    "Nest : " + partGuid + " - create/update entity MachinablePart");
                HoleUpdate = AddInnerHole(partGuid, partCam3D, toolingGrants, bradavanStartingPoints,
                    actcutRM, fragment, out fragmentId, out partTools, cutMachine.MachineEntity, defaultEntity);
            }
            else
            {
                // With UpdatePart on a part missing for this material, the part is looked up again
                // without the material filter and moved to the new material in a transaction. Each
                // changed machinable part is saved before the transaction is saved.
                if (partAction == ExportPartAction.Update && fragment == null)
                {
                    Log.WriteLog(LogEventType.Information, "Nest : " + partGuid + " - part doesn't exist");

                    // This lookup can return null, so the branch that follows may still create a
                    // new part.
                    fragment = GetMachinablePart(partGuid);

                    if (fragment != null)
                    {
                        var changeMatData = new ChangeReferenceMaterialData();
                        changeMatData.DoPreparation = true;
                        changeMatData.MaterialId = materialEntity.Id;

                        var t = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();

                        IList<IEntity> changedMachinableParts = null;
                        IErrorMessageList errorMessages = null;

                        actcutRM.ChangeReferenceMaterial((Transaction)t, fragment, changeMatData, ref changedMachinableParts,
                            ref errorMessages);

                        if (changedMachinableParts != null)
                            foreach (var changedMachinablePart in changedMachinableParts)
                                actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                                    changedMachinablePart, true);

                        t.Save();
                    }
                }

                if (fragment != null)
                {
                    Log.WriteLog(LogEventType.Information,
                        "Nest : " + partGuid + " - retrieve external geometry");

                    var sp = false;
                    var w = fragment != null ? fragment.GetFieldValueAsDouble(bu.xn(17198)) : 0.0;
                    var l = fragment != null ? fragment.GetFieldValueAsDouble(bu.xn(17191)) : 0.0;

                    // A width or length under 0.01 counts as no geometry, so the part is prepared
                    // again. For example, a width of 0.004 triggers preparation.
                    if (Math.Abs(w - 0.00d) < 0.01 ||
                        Math.Abs(l - 0.00d) < 0.01)
                        sp = true;

                    // A part held by another cutting machine is always prepared again, whatever
                    // its size.
                    if (fragment.GetFieldValueAsLong(bu.xn(17163)) != _solrozoCamCuttingMachine.Id)
                    {
                        sp = true;
                    }
                    else
                    {
                        // On the current machine, the size of this machine's machinable part
                        // decides. When none is found, both values are 0.0, which forces
                        // preparation.
                        var machinablePart =
                            SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, _solrozoCamCuttingMachine.Id));
                        w = machinablePart != null
                            ? machinablePart.GetFieldValueAsDouble(bu.xn(17198))
                            : 0.0;
                        l = machinablePart != null
                            ? machinablePart.GetFieldValueAsDouble(bu.xn(17191))
                            : 0.0;
                        if (Math.Abs(w - 0.00d) < 0.01 ||
                            Math.Abs(l - 0.00d) < 0.01)
                            sp = true;
                    }

                    if (sp)
                    {
                        Log.WriteLog(LogEventType.Information,
                            "Nest : " + partGuid + " - prepare partCam3D");
                        HoleUpdate = AddInnerHole(partGuid, partCam3D, toolingGrants, bradavanStartingPoints,
                            actcutRM, fragment, out fragmentId, out partTools, cutMachine.MachineEntity,
                            defaultEntity);
                    }
                    else
                    {
                        fragmentId = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, _solrozoCamCuttingMachine.Id)).Id32;
                        HoleUpdate = true;
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, "Nest : " + partGuid + " - create new fragment");

                    fragment = CreateMachinablePartEntity2D(partGuid, materialEntity, cutMachine.MachineEntity,
                        actcutRM, defaultEntity);

                    HoleUpdate = Drafter.DrawPart(_solrozoCamContext.Context, fragment.Id32, partCam3D, toolingGrants,
                        bradavanStartingPoints, updateMethod, out partTools, false);

                    fragment.Refresh();

                    fragmentId = fragment.Id32;

                    // A drawing with a length or width under 0.01 is logged and reported as a
                    // failure, although the machinable part has already been created.
                    if (Math.Abs(Drafter.Length - 0.00d) < 0.01 || Math.Abs(Drafter.Width - 0.00d) < 0.01)
                    {
                        Log.WriteLog(LogEventType.Warning, "Nest : " + partGuid + " - ERROR Autodrawing");
                        HoleUpdate = false;
                    }
                }
            }

            // fragmentId stays -1 when no machinable part was found or created. The lookup is then
            // made with -1.
            var mpEnt = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager
                .GetEntity(fragmentId, bu.xn(19526));

            #region Ajout des partTool

            // The tooling XML is read into a temp file and written back, and only when the part
            // has chamfers.
            if (mpEnt != null && partCam3D.Toolings.Parts.Chamfers != null && partCam3D.Toolings.Parts.Chamfers.Count > 0)
            {
                var tempXMLTool = Path.GetTempFileName();

                mpEnt.GetFieldValueInFile("$$xmlTool", ref tempXMLTool);
                mpEnt.SetFieldValueFromFile("$$xmlTool", tempXMLTool);

                mpEnt.Save();
                mpEnt.Refresh();
            }

            // The preview is written even when HoleUpdate is false.
            CreatePreview(previewFile, actcutRM, mpEnt);

            return HoleUpdate;

            #endregion
        }

        /// <summary>
        ///     Met à jour la pièce qui doit être fabriquée dans SolrozoCAM à partir du fichier 3D
        ///     Renvoi True si la pièce à été importée dans SolrozoCAM
        /// </summary>
        /// <param name="cuttingMachineManager">Gestionnaire de machines de découpe</param>
        /// <param name="fileName">Chemin d'accès complet du fichier 3D</param>
        /// <param name="partGuid">Guid de la pièce à transcrire</param>
        /// <param name="partThickness">Epaisseur de la pièce à transcrire</param>
        /// <param name="previewFile">Fichier image de prévisualisation</param>
        /// <param name="materialCodeName">Matière de la pièce</param>
        /// <param name="partTools">Outillage</param>
        /// <returns>True si au moins une pièce a été importée</returns>
        public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName,
            string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
        {
            #region VARIABLES

            bool isOK;
            Actcut.ResourceManager.ICutMachine cutMachine;

            #endregion

            Log.WriteLog(LogEventType.Information,
                bu.xn(19350) + partGuid + bu.xn(21695));

            isOK = false;
            partTools = null;

            cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
                return isOK;

            var materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            var materialEntity =
                SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName,
                    partThickness, true, false));
            if (materialEntity == null)
                return isOK;

            // A missing quality is created here, so later failures can leave the new quality in
            // the database.
            var quality = materialManager.FindOrCreateQuality(materialCodeName);
            if (quality == null)
                return isOK;

            var defaultEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            if (defaultEntity == null)
                return isOK;

            var actcutRM = ActcutReferenceManager.Create();
            var fragments =
                actcutRM.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), partGuid,
                    fileName, quality, cutMachine.MachineEntity, defaultEntity);

            // Each fragment is saved before its chamfer is prepared. A fragment whose preparation
            // fails is skipped, so no preview is written for it.
            if (fragments != null && fragments.Count() > 0)
                foreach (var mpTuple in fragments)
                {
                    var fragment = mpTuple.Item1;
                    var mpEnt = mpTuple.Item2;

                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), mpEnt, true);

                    var updateMethod = GetActcutReferenceUpdateMethod(actcutRM);

                    if (!Drafter.PrepareChanfer(_solrozoCamContext.Context, fragment.Id32, updateMethod, out partTools))
                        continue;

                    // Every successful fragment writes to the same preview file, so the last one
                    // wins. partTools holds the tools of the last fragment prepared.
                    CreatePreview(previewFile, actcutRM, fragment);
                    isOK = true;
                }

            return isOK;
        }

        /// <summary>
        ///     Créé un fichier EMF de l'entité représenté par resultItem
        /// </summary>
        /// <param name="resultPart"></param>
        /// <param name="emfFile">Lien du fichier EMF de sortie</param>
        /// <returns></returns>
        public bool PartExportPreview(InterfaceSolrozoCam.IEntity resultPart, string emfFile)
        {
            var actcutReferenceManager = ActcutReferenceManager.Create();
            return CreatePreview(emfFile, actcutReferenceManager, SolrozoCamHelper.ToEntity(resultPart));
        }

        /// <summary>
        ///     Retourne la pièce 2D à partir du nom de la pièce 3D
        /// </summary>
        /// <param name="partName">Nom de la pièce 3D</param>
        /// <param name="cutMachineId">Id de la machine de coupe (-1 pour la machine courante)</param>
        /// <returns>Pièce 2D Final ou null si la pièce n'existe pas</returns>
        public InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1L)
        {
            // A cutMachineId of -1 means the current cutting machine.
            var referencableItems = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                bu.xn(21532), LogicOperator.lopAnd,
                bu.xn(21527), ConditionOperator.Equal,
                cutMachineId == -1L ? _solrozoCamCuttingMachine.Id : cutMachineId, bu.xn(21991), ConditionOperator.Equal,
                partName);
            referencableItems.Fill(false);

            // The first referencable item found on this machine gives its first machinable part.
            // Any others are ignored.
            if (referencableItems.Count() > 0)
            {
                var actcutReferenceManager = ActcutReferenceManager.Create();
                var referencableItem = referencableItems.First();
                return
                    new Entity(
                        actcutReferenceManager.GetReferenceMachinablePartList(
                            SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                            referencableItem).FirstOrDefault());
            }

            var materials = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                bu.xn(21951), bu.xn(21920),
                ConditionOperator.Equal,
                cutMachineId == -1L ? _solrozoCamCuttingMachine.Id : cutMachineId);
            materials.Fill(false);

            // The name comparison ignores case through invariant upper-casing. When nothing
            // matches, an Entity wrapping null is returned rather than null.
            return new Entity(materials.FirstOrDefault(
                item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
        }

        /// <summary>
        ///     Envoie à la coupe laser une liste de pièce à partir d'une liste de NestPart
        ///     Retourne Liste d'Id des pièces créées ou mises à jour
        /// </summary>
        /// <param name="nestParts"></param>
        /// <param name="plmUserName">Non de l'utilisateur Plm</param>
        /// <param name="validPrep">Validation de la préparation</param>
        /// <param name="forceCreation">Crée la part qu'elle existe ou pas</param>
        /// <returns>Liste d'Id des pièces créées ou mises à jour</returns>
        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep,
            bool forceCreation)
        {
            var bradavanMachinablePartId = new List<long>();

            var bradavanTotalUpdate = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
                foreach (var sg in nestParts.GroupBy(np => np.Guid))
                {
                    var firstNestPart = sg.First();

                    var isUpdate = false;

                    IEntity referenceEntity = null;

                    var bradavanReference = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                        bu.xn(22226), bu.xn(22188), ConditionOperator.Equal,
                        firstNestPart.Guid);
                    bradavanReference.Fill(false);

                    // A Guid without a reference in the database is skipped with no error.
                    if (bradavanReference == null || bradavanReference.Count <= 0)
                        continue;

                    referenceEntity = bradavanReference.FirstOrDefault();

                    // bradavanTotalUpdate keeps a reference from being written twice in one call. A
                    // group whose reference was already handled gets no new machinable parts.
                    if (!bradavanTotalUpdate.Contains(referenceEntity.Id))
                        try
                        {
                            // If setting attributes fails, the error is raised, isUpdate stays
                            // false, and no machinable parts are created for this group. The later
                            // steps still run.
                            SetNestPartAttributes(firstNestPart, referenceEntity, encoder);
                            referenceEntity.Save();
                            bradavanTotalUpdate.Add(referenceEntity.Id);
                            isUpdate = true;
                        }
                        catch (Exception ex)
                        {
                            RaiseSolrozoCAMError(ex.Message);
                        }

                    if (isUpdate)
                        bradavanMachinablePartId.AddRange(CreateFragmentFromListOfNestPart(sg.ToList(), referenceEntity,
                            forceCreation));

                    var partFrom2dEntity = SolrozoCamHelper.ToEntity(FindMachinablePart(firstNestPart.Guid));
                    if (partFrom2dEntity != null)
                        if (AddInnerHoles(firstNestPart, partFrom2dEntity) |
                            SetMachinablePartRotation(firstNestPart, partFrom2dEntity))
                            partFrom2dEntity.Save();

                    if (validPrep)
                    {
                        var actcutRM = ActcutReferenceManager.Create();

                        var machinableParts = actcutRM.GetReferenceMachinablePartList(
                            SolrozoCamHelper.ToContext(_solrozoCamContext.Context), referenceEntity);

                        if (machinableParts != null && machinableParts.Count() > 0)
                            foreach (var machinablePart in machinableParts)
                                if ((partFrom2dEntity?.Id32 ?? -1) != machinablePart.Id32)
                                    actcutRM.SaveMachinablePart(
                                        SolrozoCamHelper.ToContext(_solrozoCamContext.Context), machinablePart, true);
                    }
                }

            return bradavanMachinablePartId;
        }

        /// <summary>
        ///     Supprimme les pièces envoyées à la coupe à partir de la liste des nestParts
        /// </summary>
        /// <param name="nestParts"></param>
        /// <returns>True si la pièces on été supprimée</returns>
        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            var result = true;
            if (nestParts != null)
                if (nestParts.Count > 0)
                    nestParts.ForEach(part =>
                    {
                        // Only the CAM_ACTIVITIES step is removed, and only for entities on the
                        // current station.
                        result &= DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true);
                    });

            return result;
        }

        /// <summary>
        ///     Met à jour les données associées à une pièce
        ///     Renvoi True si elle est correctement mise à jour
        /// </summary>
        /// <param name="nestParts">Liste des pièces à être modifiées</param>
        /// <returns>True si elle est correctement mise à jour</returns>
        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            var isOk = true;

            // A nest part without a reference makes the result false, and the remaining parts are
            // still processed.
            if (nestParts != null && nestParts.Count > 0)
                foreach (var np in nestParts)
                {
                    var bradavanRef = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                        bu.xn(22421),
                        bu.xn(22389), ConditionOperator.Equal, np.Guid);
                    bradavanRef.Fill(false);
                    var reference = bradavanRef.FirstOrDefault();
                    if (reference == null)
                    {
                        isOk = false;
                        continue;
                    }

                    isOk &= UpdateMachinablePart(reference, np);
                }

            return isOk;
        }

        /// <summary>
        ///     Retourne la liste des Ids machinabepart à partir la liste des nestparts (nestdet)
        /// </summary>
        /// <param name="nestParts">Liste des nestparts</param>
        /// <returns>Liste des Ids machinabepart</returns>
        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {
            var toReturn = new List<long>();

            if (nestParts == null) return toReturn;
            if (nestParts.Count <= 0) return toReturn;

            // Duplicate Guids are queried once. Every matching entity Id is added, so one Guid can
            // yield several Ids.
            foreach (var part in nestParts.Select(part => part.Guid).Distinct())
            {
                var partItemList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(22309),
                    bu.xn(22279), ConditionOperator.Equal, part);
                partItemList.Fill(false);
                foreach (var item in partItemList)
                    if (item != null)
                        toReturn.Add(item.Id);
            }

            return toReturn;
        }

        #endregion

        /// <summary>
        ///     Retourne une liste en fonction du bradavanPartToProduceRef
        /// </summary>
        /// <param name="partToProduceRefList">Id brute _REFERENCE</param>
        /// <returns></returns>
        internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {
            var toReturn = new List<IEntity>();
            // Null or empty input gives an empty list. Ids that are not found are skipped without
            // error.
            if (partToProduceRefList == null) return toReturn;
            if (partToProduceRefList.Count <= 0) return toReturn;

            foreach (var plmId in partToProduceRefList)
            {
                var entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context)
                    .EntityManager.GetEntity(plmId, bu.xn(20720));
                if (entity != null)
                    toReturn.Add(entity);
            }

            return toReturn;
        }

        /// <summary>
        ///     Supprime les pièces associées à chaque Guid de la liste
        /// </summary>
        /// <param name="partGuidList">Liste des Guid des pièces à supprimer</param>
        /// <returns>True si toutes les suppressions ont réussi</returns>
        public bool PartRemoveList(List<string> partGuidList)
        {
            var result = true;
            // Each Guid is deleted across all steps and all stations.
            foreach (var partGuid in partGuidList)
                result &= DeleteMachinablePart(partGuid);

            return result;
        }

        #region Membres Privés - MAJ Pièce

        /// <summary>
        ///     Met à jour les attributs et la quantité de la référence en fonction du NestPart
        /// </summary>
        /// <param name="reference">Entité reference</param>
        /// <param name="nestPart">NestPart donnée par PLM</param>
        /// <returns>True si la quantité de la référence correspond à celle du NestPart</returns>
        private bool UpdateMachinablePart(IEntity reference, NestPart nestPart)
        {
            try
            {
                SetNestPartAttributes(nestPart, reference, encoder);

                var quantity = reference.GetFieldValueAsInt(bu.xn(22819));
                var quantityDone = reference.GetFieldValueAsInt(bu.xn(22841));

                // A worked example, with stored quantity 10 and 4 already done. A request of 12 is
                // higher, so 12 is written. A request of 7 is lower, and the 6 still to make is
                // within 7, so 7 is written. A request of 5 is lower, but the 6 still to make is
                // above 5, so the stored quantity stays at 10 and the method returns false.
                if (quantity < nestPart.Quantity ||
                    (quantity > nestPart.Quantity && quantity - quantityDone <= nestPart.Quantity))
                    reference.SetFieldValue(bu.xn(22819), nestPart.Quantity);

                reference.Save();

                // The result compares the stored quantity after saving, so it is false whenever
                // the rule above kept the old quantity. The attributes are still saved in that
                // case.
                return reference.GetFieldValueAsInt(bu.xn(22819)) == nestPart.Quantity;
            }
            catch (Exception ex)
            {
                RaiseSolrozoCAMError(nestPart.PartName + bu.xn(22813) + ex.Message);
            }

            return false;
        }

        #endregion

        #region Membres Privés - Create/Update Partie

        /// <summary>
        ///     Renseigne les attributs d'une entité SolrozoCAM à partir du nest part spécifié
        /// </summary>
        /// <param name="nestPart">NestPart contenant les valeurs</param>
        /// <param name="referenceEntity">Entité à renseigner</param>
        /// <param name="encoder">Encodeur utilisé pour la conversion ASCII</param>
        /// <param name="nestdetId">Id du nestdet, renseigné s'il est fourni</param>
        private static void SetNestPartAttributes(NestPart nestPart, IEntity referenceEntity, Encoder encoder,
            int? nestdetId = null)
        {
            try
            {
                #region Set new UserData

                referenceEntity.SetFieldValue(bu.xn(27949), nestPart.ContractName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(27934), nestPart.ContractDescription.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(27914), nestPart.ProjectName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(27906), nestPart.TreatmentName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28410), nestPart.FinishName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28402), nestPart.ProjectSource.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28387), nestPart.PartSource.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28374), nestPart.PhaseName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28353), nestPart.JobName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28347), nestPart.PreparationDegree.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28328), nestPart.ExecutionClass.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28327), nestPart.AssemblyName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28319), nestPart.PartName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28311), nestPart.MaterialName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28303), nestPart.Description.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28295), nestPart.Comment1.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28272), nestPart.Comment2.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28241), nestPart.CustomerName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28233), nestPart.ProjectComment1.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28219), nestPart.LengthUnit.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28200), nestPart.WidthUnit.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28199), nestPart.ProjectComment2.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28177), nestPart.ProjectComment3.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28171), nestPart.ProjectDescription.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28167), nestPart.DrawingName.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28671), nestPart.Comment3.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28648), nestPart.Comment4.ToASCII(encoder));
                referenceEntity.SetFieldValue(bu.xn(28265), nestPart.ToolNameList.ToASCII(encoder));

                #endregion

                // The nestdet id is written only when one is supplied, as SetUserData does.
                if (nestdetId.HasValue)
                    referenceEntity.SetFieldValue(bu.xn(28641), nestdetId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, bu.xn(28639));
                // The exception is logged here and then thrown again, so callers handle the
                // failure themselves.
                throw ex;
            }
        }

        /// <summary>
        ///     Met à jour l'autorisation de rotation et de symétrie de la pièce
        /// </summary>
        /// <param name="nestPart">NestPart lié à une pièce SolrozoCAD</param>
        /// <param name="machinablePart">MachinablePart entity d'une pièce</param>
        /// <returns>True si la pièce a été modifiée</returns>
        private bool SetMachinablePartRotation(NestPart nestPart, IEntity machinablePart)
        {
            var changed = false;
            // Symmetry is allowed when either axis allows it.
            var allowSymmetry = nestPart.AllowSymX || nestPart.AllowSymY;
            var rot = RotationAuthorization.None;

            // Priority runs from any rotation, then 90°, then symmetric-to-90. Only the first flag
            // that is set counts, and with none set rotation is forbidden.
            if (nestPart.AllowAnyRotation)
                rot = RotationAuthorization.Any;
            else if (nestPart.AllowRotation90)
                rot = RotationAuthorization.Quarter;
            else if (nestPart.AllowSymXY)
                rot = RotationAuthorization.Half;

            // The "|" operator evaluates both updates, so rotation and symmetry are each written
            // when they differ.
            return changed |
                   SolrozoCamBase.UpdateEntityValue<long>(machinablePart, bu.xn(28476), (int) rot) |
                   SolrozoCamBase.UpdateEntityValue(machinablePart, bu.xn(28436), allowSymmetry);
        }

        /// <summary>
        ///     Met à jour les gaps autorisés pour la pièce
        /// </summary>
        /// <param name="nestPart">NestPart lié à une pièce SolrozoCAD</param>
        /// <param name="macPart">MachinablePart Entité associée à la pièce</param>
        /// <returns>True si la pièce (machinablepart) a été modifiée</returns>
        private bool AddInnerHoles(NestPart nestPart, IEntity macPart)
        {
            var changed = false;
            changed |= SolrozoCamBase.UpdateEntityValue(macPart, @"_TOP_GAP_DEFAULT", nestPart.GapRight);
            changed |= SolrozoCamBase.UpdateEntityValue(macPart, @"_LEFT_GAP_DEFAULT", nestPart.GapTop);
            changed |= SolrozoCamBase.UpdateEntityValue(macPart, @"_BOTTOM_GAP_DEFAULT", nestPart.GapLeft);
            changed |= SolrozoCamBase.UpdateEntityValue(macPart, @"_RIGHT_GAP_DEFAULT", nestPart.GapBottom);

            // The flag is written as true whenever any gap value changed in this call, or when
            // GapType is 2; otherwise the stored flag is kept. It is written after the four gaps
            // so that `changed` already reflects them.
            if (changed || nestPart.GapType == 2)
                changed |= SolrozoCamBase.UpdateEntityValue(macPart, bu.xn(26806), true);
            return changed;
        }

        /// <summary>
        ///     Crée les machinable parts de la référence à partir de la liste des nest parts
        /// </summary>
        /// <param name="nestParts">Liste des NestPart d'une même pièce</param>
        /// <param name="refEntity">Entité SolrozoCad Reference</param>
        /// <param name="forceCreation">Crée les entités même si elles existent déjà</param>
        /// <returns>Liste des Id des entités créées ou mises à jour</returns>
        private List<long> CreateFragmentFromListOfNestPart(List<NestPart> nestParts, IEntity refEntity,
            bool forceCreation)
        {
            var toReturn = new List<long>();

            var bradavanEntities = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                bu.xn(23958), bu.xn(23900), ConditionOperator.Equal,
                nestParts.First().Guid);
            bradavanEntities.Fill(false);

            // The "|" operator here is a plain boolean or. New entities are created when none
            // exist or when creation is forced, so forced creation adds to the entities already
            // present.
            if (bradavanEntities.Count == 0 | forceCreation)
            {
                foreach (var nestPart in nestParts)
                {
                    var entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager
                        .CreateEntity(bu.xn(23958));
                    entity.SetFieldValue(bu.xn(24277), refEntity.Id);

                    SetUserData(toReturn, nestPart, entity);
                }
            }
            else
            {
                var bradavanNestdetIds = new List<int>();

                // Existing entities are matched to nest parts by nestdet id. An entity with no
                // matching nest part is only logged and not updated.
                foreach (var entity in bradavanEntities)
                {
                    var nestdetId = entity.GetFieldValueAsInt(bu.xn(24256));
                    var nestPart = nestParts.FirstOrDefault(np => np.NestdetId == nestdetId);

                    if (nestPart != null)
                    {
                        SetUserData(toReturn, nestPart, entity);
                        bradavanNestdetIds.Add(nestdetId);
                    }
                    else
                        Log.WriteLog(LogEventType.Error,
                            string.Format(bu.xn(24254), nestdetId));
                }

                // Nest parts whose nestdet id matched no existing entity are logged, not created,
                // and only when at least one entity matched.
                if (bradavanNestdetIds.Count > 0)
                    if (nestParts.Select(np => np.NestdetId).ToList().Except(bradavanNestdetIds).Any())
                        Log.WriteLog(LogEventType.Error, bu.xn(24173));
            }

            return toReturn;
        }

        /// <summary>
        ///     Crée la référence et la machinable part de la pièce
        /// </summary>
        /// <param name="partGuid">Guid de la pièce</param>
        /// <param name="material">Entité matière</param>
        /// <param name="machine">Entité de la machine de travail</param>
        /// <param name="actcutRm">Instance de IActcutReferenceManager</param>
        /// <param name="defaultCondition">Condition de coupe par défaut</param>
        /// <returns>La machinable part créée</returns>
        private IEntity CreateMachinablePartEntity2D(string partGuid, IEntity material, IEntity machine,
            IActcutReferenceManager actcutRm, IEntity defaultCondition)
        {
            var reference = actcutRm.CreateReference(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), partGuid,
                material);

            // The reference is linked to the machine and saved before its machinable part is
            // created.
            reference.SetFieldValue(bu.xn(24350), machine);
            reference.Save();

            var machinablePart = actcutRm.CreateMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                reference, machine, defaultCondition, partGuid, 0d, false);
            machinablePart.Refresh();

            return machinablePart;
        }

        /// <summary>
        ///     Retourne l'Id de la machinable part de la référence pour la machine donnée,
        ///     supprime celles des autres machines et la crée si besoin
        /// </summary>
        /// <param name="actcutRm">Instance de IActcutReferenceManager</param>
        /// <param name="reference">Entité référence</param>
        /// <param name="machine">Entité de la machine de travail</param>
        /// <param name="defaultCondition">Condition de coupe par défaut</param>
        /// <returns>Id de la machinable part ou -1</returns>
        private int GetOrCreateMachinablePartId(IActcutReferenceManager actcutRm, IEntity reference, IEntity machine,
            IEntity defaultCondition)
        {
            IEntity machinablePart = null;

            var machinableParts =
                actcutRm.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), reference);
            var found = false;

            if (machinableParts.Count() > 0)
                foreach (var item in machinableParts)
                {
                    // Machinable parts that belong to other machines are deleted, each in its own
                    // transaction. A failed deletion is ignored and the loop moves on.
                    if (item.GetFieldValueAsLong(bu.xn(22673)) != machine.Id32)
                    {
                        try
                        {
                            var transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                            transaction.DeleteEntity(item);
                            transaction.Save();
                        }
                        catch
                        {
                        }

                        continue;
                    }

                    // When several machinable parts match this machine, the last one in the list
                    // is kept.
                    found = true;
                    machinablePart = item;
                }

            // When none matches, a machinable part is created from the reference's default value
            // and saved, and the reference is pointed at this machine.
            if (!found)
            {
                machinablePart = actcutRm.CreateMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                    reference, machine, defaultCondition, reference.DefaultValue, 0d, false);
                actcutRm.SaveMachinablePart(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), machinablePart, true);
                reference.SetFieldValue(bu.xn(22659), machine);
                reference.Save();
            }

            if (machinablePart == null)
                return -1;

            return machinablePart.Id32;
        }

        #endregion

        /// <summary>
        ///     Prépare la machinable part de la pièce et dessine sa géométrie
        /// </summary>
        /// <param name="partGuid">Guid de la pièce à préparer</param>
        /// <param name="partCam3D">Cam3D à transcrire</param>
        /// <param name="toolingGrants">Instance de SolrozoCamDrafterToolingGrants</param>
        /// <param name="bradavanStartingPoints">Liste des points d'amorce</param>
        /// <param name="actcutRm">Instance de IActcutReferenceManager</param>
        /// <param name="referenceEntity">Entité référence de la pièce</param>
        /// <param name="machinablePartId">Id de la pièce préparée</param>
        /// <param name="partTools">out outils machines</param>
        /// <param name="machine">Entity of the actual machine</param>
        /// <param name="defaultCondition">Entity of default cuttingcondition</param>
        /// <returns>True si l'execution se passe correctement</returns>
        private bool AddInnerHole(string partGuid, Cam3D partCam3D, SolrozoCamDrafterToolingGrants toolingGrants,
            List<StartingPoint> bradavanStartingPoints, IActcutReferenceManager actcutRm,
            IEntity referenceEntity, out long machinablePartId, out List<RemoteTool> partTools, IEntity machine, IEntity defaultCondition)
        {
            var isOK = true;
            var isMachinablePartMissing = false;

            partTools = null;

            // A result of -1 or 0 skips all drawing, but isOK stays true, so the caller still gets
            // success.
            var mpId = GetOrCreateMachinablePartId(actcutRm, referenceEntity, machine, defaultCondition);

            if (mpId > 0)
            {
                var isChamfer = partCam3D.Toolings.Parts.Chamfers != null &&
                                partCam3D.Toolings.Parts.Chamfers.Count > 0;

                // With chamfers, the geometry of the part found by name on the current machine is
                // reset before drawing. If that part is missing, drawing is skipped and true is
                // returned.
                if (isChamfer)
                {
                    var macPart = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid));
                    if (macPart != null)
                        actcutRm.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), macPart);
                    else
                        isMachinablePartMissing = true;
                }

                if (!isMachinablePartMissing)
                {
                    var updateMethod = GetActcutReferenceUpdateMethod(actcutRm);
                    // The final argument is true here and false for a newly created part in
                    // PartExportFromCam3D.
                    isOK &= Drafter.DrawPart(_solrozoCamContext.Context,
                        mpId, partCam3D, toolingGrants, bradavanStartingPoints,
                        updateMethod, out partTools, true);
                }
            }

            machinablePartId = mpId;

            return isOK;
        }

        /// <summary>
        ///     Supprime les pièces associées à la réference définit en paramètre
        /// </summary>
        /// <param name="partName">Nom de la pièce à supprimer</param>
        /// <returns>True or False if delete failed</returns>
        public bool DeleteMachinablePartBase(string partName)
        {
            return DeleteMachinablePart(partName);
        }

        /// <summary>
        /// Supprime les pièces associées à la réference définit en paramètre avec a possibilité de filtrer sur le poste de travail
        /// Delete the machinablepart associate with the part from the platform
        /// </summary>
        /// <param name="partName">Part name to delete</param>
        /// <param name="partStep">Level of delete (PartStep.CAM_ALL level delete all associate with the part name, default PartStep.CAM_ALL)</param>
        /// <param name="filterOnWS">Filter , if true delete only on the station workplace, false delete on all platform</param>
        /// <returns><see langword="true"/> if deleting successful</returns>
        public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
        {
            var nstEntities = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                bu.xn(20640),
                bu.xn(20637), ConditionOperator.Equal,
                partName);
            nstEntities.Fill(false);

            foreach (var entity in nstEntities)
            {
                // With filterOnWS, only entities whose linked station is the current cutting
                // machine are deleted. A null link never matches, so those entities are skipped.
                if (filterOnWS) //filter by the current cutting station
                    if (entity.ImplementedEntity?.GetFieldValueAsEntity(bu.xn(20627))?.Id !=
                        _solrozoCamCuttingMachine.Id) continue;

                var machinableParts = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(20613),
                    bu.xn(20637), ConditionOperator.Equal,
                    partName);
                // Each list is created every time, but is filled only when its flag is present in
                // partStep.
                if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                    machinableParts.Fill(false);

                var machinablePartFragments = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(20587),
                    bu.xn(20552), ConditionOperator.Equal,
                    entity.ImplementedEntityId);
                machinablePartFragments.Fill(false);

                var entity2DM = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(20555),
                    bu.xn(20552), ConditionOperator.Equal,
                    entity.ImplementedEntityId);
                if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
                    entity2DM.Fill(false);

                var activities = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(20540),
                    bu.xn(20552), ConditionOperator.Equal,
                    entity.GetFieldValue(bu.xn(20540)));
                if ((partStep & PartStep.Reference) == PartStep.Reference)
                    activities.Fill(false);

                // Deletion order inside one transaction: fragments, then machinable parts, then
                // the 2D entities, then activities. There is one transaction per matching entity.
                var transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();

                foreach (var item in machinablePartFragments)
                    transaction.DeleteEntity(item);
                foreach (var item in machinableParts)
                    transaction.DeleteEntity(item);
                foreach (var item in entity2DM)
                    transaction.DeleteEntity(item);
                foreach (var item in activities)
                    transaction.DeleteEntity(item);

                transaction.Save();
            }

            // The result is always true, so callers that combine results with &= cannot see a
            // failure from here.
            return true;
        }

        #region Methods

        /// <summary>
        ///  Get the tool list for a list of part guid
        /// </summary>
        /// <param name="partGuidList">List of partGuid to search tool</param>
        /// <returns>Dictionary (key, value) Key= Partguid, Value= List of remoteTool</returns>
        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            // The result stays null, not empty, when no part has any tool.
            Dictionary<string, List<RemoteTool>> toReturn = null;

            if (partGuidList != null && partGuidList.Count() > 0)
            {
                for (var i = 0; i < partGuidList.Length; i++)
                {
                    var pece = partGuidList[i];

                    var p2d = SolrozoCamHelper.ToEntity(FindMachinablePart(pece));
                    // Parts that are not found, or that have an Id of 0 or less, are left out of
                    // the dictionary.
                    if (p2d != null && p2d.Id32 > 0)
                    {
                        var tools = Drafter.GetPartListTools(_solrozoCamContext.Context, p2d.Id32);
                        if (tools != null && tools.Count > 0)
                        {
                            if (toReturn == null)
                                toReturn = new Dictionary<string, List<RemoteTool>>();

                            foreach (var toolSource in tools)
                            {
                                if (!toReturn.ContainsKey(pece))
                                    toReturn.Add(pece, new List<RemoteTool>());

                                // The first tool with a given code keeps its own quantity. Each
                                // later tool with the same code adds its quantity. For example,
                                // codes A(3), A(3), B(1) give A=6 and B=1.
                                var toolDest = toReturn[pece].Where(tool => tool.Code == toolSource.Code).FirstOrDefault();
                                if (toolDest == null)
                                {
                                    toolDest = new RemoteTool()
                                    {
                                        Code = toolSource.Code,
                                        Libelle = toolSource.Libelle,
                                        Qty = toolSource.Qty
                                    };
                                    toReturn[pece].Add(toolDest);
                                }
                                else
                                    toolDest.Qty += toolSource.Qty;
                            }
                        }
                    }
                }
            }

            return toReturn;
        }
        #endregion

        /// <summary>
        ///     Vérifie si les champs custom sont bien présents dans la bd
        ///     Si les champs sont manquants et que fixError est à True => les créés
        /// </summary>
        /// <returns>True si les champs sont présents dans la bd</returns>
        public bool CheckCustomFields(bool fixError)
        {
            var context = _solrozoCamContext.Context;
            var fields = GetAllCustomFields();
            // A failure for the first entity type returns false; otherwise the second creation
            // decides the return value.
            if (!CreateCustomFields(context, bu.xn(21445), fields, fixError))
                return false;
            return CreateCustomFields(context, bu.xn(21377), fields, fixError);
        }

        /// <summary>
        ///     Change the orientation angle of an offcut
        /// </summary>
        /// <param name="offcutGuid">Guid of the offcut we want to rotate</param>
        /// <param name="angle">New angle of the offcut</param>
        /// <returns>The drafter's rotation result; false when the offcut is not found</returns>
        public bool RotateOffcut(string offcutGuid, double angle)
        {
            var result = false;
            var stockManager = new SolrozoCamStockManager(_solrozoCamContext);
            var machinablePart = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (machinablePart != null)
                result = Drafter.RotateOffcut(_solrozoCamContext.Context, machinablePart.Id32, angle);
            return result;
        }

        /// <summary>
        ///     Valid the fabrication of the list of part in parameter for SolrozoCam
        /// </summary>
        /// <param name="nestParts">Liste of part</param>
        /// <returns>True if all is well</returns>
        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            var isOk = true;

            if (nestParts != null)
                if (nestParts.Count > 0)
                    foreach (var nestPart in nestParts)
                    {
                        var machinablePart = SolrozoCamHelper.ToEntity(FindMachinablePart(nestPart.Guid));
                        // Parts with no machinable part are skipped, and the result stays true.
                        if (machinablePart != null)
                        {
                            machinablePart.Complete = true;
                            machinablePart.Save();
                        }
                    }

            return isOk;
        }

        /// <summary>
        ///     Export the offcut from a 3D face, then export its DPR and preview
        /// </summary>
        /// <param name="cuttingMachineManager">Cutting machine manager</param>
        /// <param name="offcutExists">Dose this offcut alreday existe in SolrozoCAM</param>
        /// <param name="face">Face to traduct this offcut</param>
        /// <param name="offcutGuid">Guid of the offcut to export</param>
        /// <param name="previewFile">Path to the preview image file</param>
        /// <param name="materialCodeName">Material of the offcut</param>
        /// <param name="thickness">Thickness in millimeter of the offcut</param>
        /// <returns>Return true if the offcut is correctly drawn</returns>
        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager,
            bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName,
            double thickness)
        {
            #region Variables

            SolrozoCamMaterialManager materialManager;

            Actcut.ResourceManager.ICutMachine cutMachineIC;

            IEntity materialEntity, offcutEntity;

            SolrozoCamStockManager solrozoCamStockManager;

            var isExported = false;

            #endregion

            materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

            //Get the cutmachine with the station name
            cutMachineIC =
                SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(_solrozoCamCuttingMachine.Id));

            if (cutMachineIC == null)
                return isExported;

            materialEntity =
                SolrozoCamHelper.ToEntity(
                    materialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true, false));
            if (materialEntity == null)
                return isExported;

            cutMachineIC.CutMachineInfo.GetDefaultCondition(materialEntity);

            solrozoCamStockManager = new SolrozoCamStockManager(_solrozoCamContext);

            //Get the solrozo entity of the offcut
            offcutEntity = null;

            // With a face, the offcut is created and drawn. Without one, an existing offcut is
            // only looked up, and isExported stays false.
            if (face != null)
            {
                var materialSolrozoCamEntity = new Entity(materialEntity);
                offcutEntity =
                    SolrozoCamHelper.ToEntity(solrozoCamStockManager.CreateSolrozoCamOffcutEntity(offcutGuid,
                        materialSolrozoCamEntity));
                // offcutExists is passed on to the drafter, which decides how an existing drawing
                // is handled.
                isExported = Drafter.DrawOffcut(_solrozoCamContext.Context, offcutEntity.Id32, face, offcutExists);
                offcutEntity.Refresh();
            }
            else
                offcutEntity = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));

            if (offcutEntity != null)
            {
                var offcutExternalEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context)
                    .EntityManager.GetEntity(offcutEntity.Id, bu.xn(21312));

                // The old preview is removed before the export, even when the export does not run.
                if (File.Exists(previewFile))
                    File.Delete(previewFile);

                if ((offcutExternalEntity != null) && (offcutExternalEntity.Id >= 0))
                {
                    var nstManage = new SolrozoCamNestingManager(_solrozoCamContext);

                    nstManage.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                }
            }

            return isExported;
        }

        #endregion

        #region Méthodes privés

        /// <summary>
        /// Get the machinablePart for the part name
        /// </summary>
        /// <param name="partName">Part name with no extension</param>
        /// <param name="idNst">Id used to filter, ignored if negative</param>
        /// <returns>The entity Machinablepart or null if not exist</returns>
        private IEntity GetMachinablePart(string partName, long idNst = -1)
        {
            // A negative idNst selects the lookup by name only. The first match is returned.
            var bradavanEnt = idNst >= 0 ? SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                bu.xn(22890),
                LogicOperator.lopAnd,
                bu.xn(22870), ConditionOperator.Equal,
                idNst, bu.xn(22848), ConditionOperator.Equal, partName) : null;

            if (bradavanEnt == null)
                bradavanEnt = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(
                    bu.xn(22890),
                    bu.xn(22848), ConditionOperator.Equal,
                    partName);

            bradavanEnt.Fill(false);
            if (bradavanEnt.Count == 0)
                return null;

            return bradavanEnt[0];
        }

        /// <summary>
        ///     Set the userdata on the machinable part and add its Id to the list
        /// </summary>
        /// <param name="ids">List receiving the Id of the machinable part</param>
        /// <param name="nestPart">NestPart to set the value</param>
        /// <param name="machinablePart">The machinable part with extras data</param>
        private void SetUserData(List<long> ids, NestPart nestPart, IEntity machinablePart)
        {
            try
            {
                // The attributes are saved first, then priority, catalogue flag, quantity and Guid
                // in a second save. The Id is added only when both saves succeed.
                SetNestPartAttributes(nestPart, machinablePart, encoder, nestPart.NestdetId);
                machinablePart.Save();

                machinablePart.SetFieldValue(bu.xn(24517), nestPart.Priority);
                machinablePart.SetFieldValue(bu.xn(24501), nestPart.IsCatalogPart);
                machinablePart.SetFieldValue(bu.xn(24495), nestPart.Quantity);
                machinablePart.SetFieldValue(bu.xn(24473), nestPart.Guid);

                machinablePart.Save();

                ids.Add(machinablePart.Id);
            }
            catch (Exception ex)
            {
                // Errors are raised per nest part, so one failure does not stop the remaining
                // creations.
                RaiseSolrozoCAMError(ex.Message);
            }
        }

        /// <summary>
        ///     Retourne une liste de CustomField tuned pour DbFab
        /// </summary>
        /// <returns>List of CustomField tuned for DbFab</returns>
        private List<ISolrozoCamCustomField> GetAllCustomFields()
        {
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField(bu.xn(22801), bu.xn(23278), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23246), bu.xn(23226), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23222), bu.xn(23192), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23184), bu.xn(23180), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23157), bu.xn(23149), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23132), bu.xn(23124), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23119), bu.xn(23079), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23069), bu.xn(23061), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23052), bu.xn(23533), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(23509), bu.xn(25675), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(25632), bu.xn(25624), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(26096), bu.xn(26089), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(26079), bu.xn(26056), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(26054), bu.xn(26047), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(25957), bu.xn(25934), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(25916), bu.xn(25876), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(25867), bu.xn(24598), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(25069), bu.xn(27857), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(27843), bu.xn(27809), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(27795), bu.xn(27774), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(27700), bu.xn(27676), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(27657), bu.xn(27649), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(28155), bu.xn(28149), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(28139), bu.xn(28120), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(28106), bu.xn(28089), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(28074), bu.xn(28071), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,
                    UnitConverter.sLibUnit()),
                new SolrozoCamCustomField(bu.xn(28048), bu.xn(28028), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,
                    UnitConverter.sLibUnit()),
                new SolrozoCamCustomField(bu.xn(28020), bu.xn(28003), FieldDescriptionType.Text,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField(bu.xn(27999), bu.xn(27966), FieldDescriptionType.AttachedFile,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible)
            };
        }

        /// <summary>
        ///     Écrit dans le fichier de prévisualisation l'image stockée dans la machinable part
        /// </summary>
        /// <param name="previewFile">Path to preview file</param>
        /// <param name="actcutRm">CUFlat Resource Model Manager</param>
        /// <param name="machinablePart">Machinable part containing the preview</param>
        /// <returns>True if the preview file was written</returns>
        private bool CreatePreview(string previewFile, IActcutReferenceManager actcutRm, IEntity machinablePart)
        {
            var hasChanged = false;
            // Any existing preview file is deleted first. A null or unsaved machinable part
            // therefore leaves no file, and the method returns false.
            if (File.Exists(previewFile))
                File.Delete(previewFile);

            if (machinablePart != null)
            {
                if (machinablePart.Id >= 0)
                {
                    // The image field is written to the given path. The path is passed by ref, as
                    // the API requires.
                    machinablePart.GetFieldValueInFile(bu.xn(26737), ref previewFile);
                    hasChanged = true;
                }
            }

            return hasChanged;
        }

        /// <summary>
        ///     Action to called when the machinable part geometry have change
        /// </summary>
        /// <param name="actcutRM">CuFlat Resource Manager</param>
        /// <returns></returns>
        private Action<int> GetActcutReferenceUpdateMethod(IActcutReferenceManager actcutRM)
        {
            // The returned action captures this reference manager and the current context. Drafter
            // calls it with a machinable part id to make the geometry just drawn the default.
            return new Action<int>(solrozoPceId =>
            {
                Log.WriteLog(LogEventType.Information, $"update machinablepart {solrozoPceId}");
                var mp = SolrozoCamHelper.ToContext(_solrozoCamContext.Context)
                    .EntityManager.GetEntity(solrozoPceId, bu.xn(16526));
                actcutRM.SetMachinablePartGeometryAsDefault(
                    SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                    mp, false, false);
            });
        }
        #endregion
    }
}
