/*
 * Manages the parts of one cutting machine in the CAM database. It imports parts from Cam3D data
 * or from 3D files, draws them through a drafter created on first use, writes previews as EMF
 * files, copies nesting data into machinable parts and their instances, and deletes production
 * links. Every database access goes through the context, and most queries filter by the cutting
 * machine's Id, so both must be set before a public method runs. The import methods first resolve
 * the machine, the material and the default cutting condition, and return false if any is missing.
 * They then find or create the reference and its machinable part for this machine before drawing,
 * handing the drafter a callback built by modifyPartDelegate from the per-call reference manager.
 */
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using Math = System.Math;
using ExportPartAction = Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction;
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using NestPart = Jalvavel.Solrozo.Base.Model.NestPart;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Partの全ての処理を行うクラスです。DprファイルのインポートやCAMへの送信処理なども行います。
    /// </summary>
    public partial class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
    {
        /// <summary>
        /// Context that every query here resolves through SolrozoCamHelper.ToContext. Only PartList
        /// checks it for null; every other member reads isContext.Context directly, so it must be
        /// assigned first.
        /// </summary>
        ISolrozoCamContext isContext;

        /// <summary>
        /// SolrozoCamPartManager の SolrozoCamContext。
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return isContext; }
            set { isContext = value; }
        }

        /// <summary>
        /// Cutting machine whose Id filters most lookups in this class and is passed to the
        /// drafter. FindMachinablePart falls back to it whenever its cutMachineId argument is -1.
        /// </summary>
        private SolrozoCamCuttingMachine isCuttingMachine;

        /// <summary>
        /// SolrozoCamPartManager の SolrozoCamCuttingMachine。
        /// </summary>
        public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
        {
            get { return isCuttingMachine; }
            set { isCuttingMachine = value; }
        }

        /// <summary>
        /// Names of entity types and fields in the database schema. Some of them also serve as the
        /// entity type of a query: pceReferenceFieldName in FindReferencePart, and
        /// mpcRefToProduceFieldName in PartUpdateItemList and DeleteMachinablePart.
        /// </summary>
        private const string pceReferenceFieldName = "_REFERENCE";
        private const string pceNameFieldName = "_NAME";
        private const string pceCutMachineTypeFieldName = "_DEFAULT_CUT_MACHINE_TYPE";
        private const string matMaterialFieldName = "_MATERIAL";
        private const string mpcEntityName = "_MACHINABLE_PART";
        private const string mpcCutMachineTypeFieldName = "_CUT_MACHINE_TYPE";
        private const string mpcRefToProduceFieldName = "_TO_PRODUCE_REFERENCE";
        private const string mpcPreparationFieldName = "_PREPARATION";
        private const string nedNestedIdFieldName = "_NESTED_REFERENCE";
        private const string sheSheetFieldName = "_SHEET";

        /// <summary>
        /// isPartList is overwritten on every read of PartList. isDrafter and isSolrozoCamUtil are
        /// created on first use and then kept for the life of the manager.
        /// </summary>
        List<SolrozoCamPart> isPartList;
        ISolrozoCamDrafter isDrafter;
        SolrozoCamUtil isSolrozoCamUtil;

        /// <summary>
        /// SolrozoCamUtilのインスタンスを取得します。
        /// </summary>
        private SolrozoCamUtil CamUtil
        {
            get
            {
                // Created on first access. The Drafter getter reaches it through this property,
                // which is why isSolrozoCamUtil is non-null when PartExportFromCam3D later reads
                // its version directly.
                if (isSolrozoCamUtil == null)
                {
                    isSolrozoCamUtil = new SolrozoCamUtil();
                }
                return isSolrozoCamUtil;
            }
        }

        /// <summary>
        /// CAMが生成する3DなどのファイルにアクセスするためのISolrozoCamDrafterのインターフェースを取得します。
        /// </summary>
        public ISolrozoCamDrafter Drafter 
        {
            get
            {
                // Built once from the bin path, the 32-bit model Id of the context and the cutting
                // machine Id converted to int. isContext and isCuttingMachine must therefore be
                // set before the first access, and later changes to either never reach a drafter
                // that already exists.
                if (isDrafter == null)
                {
                    isDrafter = new SolrozoCamDrafter(CamUtil.SolrozoCamBinPath, SolrozoCamHelper.ToContext(isContext.Context).Model.Id32, Convert.ToInt32(isCuttingMachine.Id));
                }
                return isDrafter; 
            } 
        }

        /// <summary>
        /// 編集中のPartのリストを取得します。
        /// </summary>
        public List<SolrozoCamPart> PartList
        {
            get
            {
                if (isContext != null)
                {
                    // Queries again on every read: all part entities whose cut machine field
                    // equals this machine's Id are loaded with Fill(false) and mapped to
                    // SolrozoCamPart from their Id and DefaultValue. A caller that reads the
                    // property twice gets two separate lists.
                    var edtParts = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntityList(pceEntityName, cutMachineRFieldName, ConditionOperator.Equal, isCuttingMachine.Id);
                    edtParts.Fill(false);
                    isPartList = edtParts.Select(item => new SolrozoCamPart(item.Id, item.DefaultValue)).ToList();
                    return isPartList;
                }
                // Without a context no query can run, so null is returned here rather than an
                // empty list.
                return null;
            }
        }

        /// <summary>
        /// Copied onto the drafter at the start of PartExportFromCam3D; no other method in this
        /// class copies it.
        /// </summary>
        private bool isCustomizedMethod;
        /// <summary>
        /// カスタム側で変更したメソッドを使用する場合にtrueにしてください。異常終了時の原因特定に使用します。
        /// </summary>
        public bool CustomizedMethod
        {
            get
            {
                return isCustomizedMethod;
            }
            set
            {
                isCustomizedMethod = value;
            }
        }

        /// <summary>
        /// このクラスのコンストラクタです。
        /// </summary>
        public SolrozoCamPartManager()
            : base()
        {

        }

        /// <summary>
        /// このクラスのコンストラクタです。
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        /// <param name="solrozoCamCuttingMachine"></param>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : this(solrozoCamContext)
        {
            // The chain runs the context constructor first and then stores the machine; the
            // parameterless constructor leaves both the context and the machine unset.
            this.isCuttingMachine = solrozoCamCuttingMachine;
        }

        /// <summary>
        /// このクラスのコンストラクタです。
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // Leaves the cutting machine unset, so it must be assigned through
            // SolrozoCamCuttingMachine before any call that filters by machine or touches Drafter.
            this.isContext = solrozoCamContext;
        }

        /// <summary>
        /// Cam3Dの情報からAlmacam上にPartを作成します。ISolrozoCamDrafterのインターフェースに描画関連の指示を出すため、引数にISolrozoCamDrafterのインターフェースオブジェクトを渡す必要があります。
        /// </summary>
        /// <param name="cuttingMachineManager">切断機マネージャー</param>
        /// <param name="partCam3D">Cam3Dクラスのオブジェクト</param>
        /// <param name="partAction">Cam3Dクラスのオブジェクトの処理</param>
        /// <param name="partGuid">作成するAlmacam上のPartのGUID</param>
        /// <param name="previewFile">作成したPartのプレビューのファイルパス</param>
        /// <param name="toolingGrants">Toolingをどこまで使用するかを限定するクラスのインスタンス。</param>
        /// <param name="materialCodeName">Materialのコードネーム</param>
        /// <param name="bradavanStartingPoints">切断開始点を指定するリスト</param>
        /// <param name="partTools">作成されたPartにかかっているTool情報のリスト</param>
        /// <returns>true/false</returns>
        public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
        {
            // The steps before any database change are guard checks, in this order: the machine,
            // the first project part, its profile, a material matching materialCodeName and the
            // profile thickness, and that material's default condition on the machine. The first
            // one that is missing ends the call with false and partTools left at null.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Start import Part {partGuid}");
            bool result = false;
            partTools = default(List<RemoteTool>);

            var materialMngr = new SolrozoCamMaterialManager(isContext);
            IActcutReferenceManager actcutRM = ActcutReferenceManager.Create();
            // The machine is looked up by this class's machine Id through the caller's manager;
            // the method takes no machine argument of its own.
            ICutMachine arCutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(isCuttingMachine.Id));
            if (arCutMachine == null)
            {
                return result;
            }

            // Only the first part of the Cam3D project structure is used, and its profile supplies
            // the thickness for the material match below.
            var cam3DProjectPart = partCam3D.ProjectStructure.Parts.GetFirst();
            if (cam3DProjectPart == null)
            {
                return result;
            }
            var profil = cam3DProjectPart.GetProfile();
            if (profil == null)
            {
                return result;
            }
            var matToUse = SolrozoCamHelper.ToEntity(materialMngr.FindMaterialFromGradeAndThickness(materialCodeName, profil.GetThickness(), true, false));
            if (matToUse == null)
            {
                return result;
            }

            var condition = (arCutMachine).CutMachineInfo.GetDefaultCondition(matToUse);
            if (condition == null)
            {
                return result;
            }

            // Stays -1 unless a branch below finds or creates a machinable part. Its value then
            // selects the part entity used for the photo refresh and for the preview.
            long partToProduceId = -1;

            // This first access to Drafter also creates the drafter and, through CamUtil, the util
            // whose version is read further down.
            Drafter.CustomizedMethod = CustomizedMethod;
            // This callback is used only by the create branch; DoPrepareDrawMachinablePart builds
            // its own from the same actcutRM.
            Action<int> modifyPart = modifyPartDelegate(actcutRM);

            // The reference is searched by name and the chosen material together, so a part stored
            // under another material counts as missing at this point.
            var machinablePartEntity = FindReferencePart(partGuid, matToUse.Id);

            // Create, or Update of a part missing for this material, goes through reuse-or-create.
            // Update of an existing reference, and any other action, falls to the else branch,
            // which prepares and redraws the part. Example: Update with a reference found under
            // the material goes straight to DoPrepareDrawMachinablePart.
            if (partAction == ExportPartAction.Create || (partAction == ExportPartAction.Update && machinablePartEntity == null))
            {
                if (partAction == ExportPartAction.Update)
                {
                    if (machinablePartEntity == null)
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Part {partGuid} is not existing yet on server side, we will create it instead of modifying it");
                        // The second search passes -1, which drops the material filter. A
                        // reference found under another material is switched to the chosen
                        // material instead of a duplicate being created.
                        machinablePartEntity = FindReferencePart(partGuid, -1);
                        if (machinablePartEntity != null)
                        {
                            // DoPreparation asks the material change to list machinable parts to
                            // prepare as well. Each listed part is saved, and the transaction is
                            // saved after them.
                            ChangeReferenceMaterialData changeRefMatData = new ChangeReferenceMaterialData();
                            changeRefMatData.DoPreparation = true;
                            changeRefMatData.MaterialId = matToUse.Id;
                            Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(isContext.Context).CreateTransaction();
                            IList<IEntity> machinableEntityListToPrepare = null;
                            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList = null;
                            actcutRM.ChangeReferenceMaterial(transaction, machinablePartEntity, changeRefMatData, ref machinableEntityListToPrepare, ref errorMessageList);
                            // machinableEntityListToPrepare is filled through the ref parameter by
                            // ChangeReferenceMaterial. If it is still null here, nothing is prepared.
                            if (machinableEntityListToPrepare != null)
                            {
                                foreach (IEntity machinableEntity in machinableEntityListToPrepare)
                                {
                                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(isContext.Context), machinableEntity, true);
                                }
                            }
                            // The transaction is saved whether or not any entity was listed for
                            // preparation.
                            transaction.Save();
                        }
                    }
                }

                // Ne pas réimporter une pièce déjà existante si elle est valide
                if (machinablePartEntity != null)
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Part {partGuid} is already existing on server side");
                    // needToImport starts false, and any of three checks sets it: zero width or
                    // length on the reference, a reference whose cut machine type is another
                    // machine, or zero dimensions on this machine's machinable part.
                    bool needToImport = false;
                    // La pièce du serveur est-elle valide ? (ce n'est pas parce qu'elle existe qu'elle est valide) validité = largeur et longueur non nulles
                    double width = machinablePartEntity != null ? machinablePartEntity.GetFieldValueAsDouble("_WIDTH") : 0;
                    double length = machinablePartEntity != null ? machinablePartEntity.GetFieldValueAsDouble("_LENGTH") : 0;
                    // Dimensions under 0.01 count as zero. A width of 0.004 triggers a reimport; a
                    // width of 0.02 does not.
                    if (Math.Abs(width - 0) < 0.01 || Math.Abs(length - 0) < 0.01)
                    {
                        needToImport = true;
                    }

                    // Le serveur n’a pas la pièce (pour le cutMachine donné en param) : faut la créer
                    if (machinablePartEntity.GetFieldValueAsLong("_CUT_MACHINE_TYPE_REFERENCE") != isCuttingMachine.Id)
                    {
                        needToImport = true;
                    }
                    else
                    {
                        // This machine's machinable part is read only when the reference already
                        // points at this machine. A missing machinable part reads as 0 by 0 and so
                        // forces a reimport.
                        var mpcOtherDataServer = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, isCuttingMachine.Id));
                        width = mpcOtherDataServer != null ? mpcOtherDataServer.GetFieldValueAsDouble("_WIDTH") : 0;
                        length = mpcOtherDataServer != null ? mpcOtherDataServer.GetFieldValueAsDouble("_LENGTH") : 0;
                        if (Math.Abs(width - 0) < 0.01 || Math.Abs(length - 0) < 0.01)
                        {
                            needToImport = true;
                        }
                    }

                    if (needToImport)
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Part {partGuid} is not valid, extract it again");
                        // A reimport keeps the existing reference and redraws through the prepare
                        // path, which also deletes preparations made for other machines.
                        result = DoPrepareDrawMachinablePart(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, machinablePartEntity, out partToProduceId, out partTools, arCutMachine.MachineEntity, condition);
                    }
                    else
                    {
                        // A valid existing part is reused as is: partToProduceId is taken from its
                        // machinable part for this machine and partTools stays null.
                        var existingPart = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid, isCuttingMachine.Id));
                        partToProduceId = existingPart != null ? existingPart.Id32 : -1;
                        result = true;
                    }

                }
                // Il n’y a pas de pièce machinée existante => création et dessin de la nouvelle pièce
                if (machinablePartEntity == null)
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Part {partGuid} is not existing on server side, we will create it instead of modifying it");
                    // Creates both the reference and its machinable part for this machine and
                    // condition. The part is then drawn into the new machinable part's Id with the
                    // final DrawPart flag false, whereas the prepare path passes true.
                    machinablePartEntity = DoCreateMachinablePart(partGuid, matToUse, arCutMachine.MachineEntity, actcutRM, condition);
                    result = Drafter.DrawPart(isContext.Context, machinablePartEntity.Id32, partCam3D, toolingGrants, bradavanStartingPoints, modifyPart, out partTools, false);
                    // Refreshed after DrawPart, which worked on the part only through its Id.
                    machinablePartEntity.Refresh();
                    partToProduceId = machinablePartEntity.Id32;
                    // The drafter's Length and Width from this drawing decide success. Below 0.01
                    // in either direction makes the result false even when DrawPart returned true,
                    // although the created part is kept.
                    if (Math.Abs(Drafter.Length - 0) < 0.01 || Math.Abs(Drafter.Width - 0) < 0.01)
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning, $"Part {partGuid} has no valid dimensions after drawing");
                        result = false;
                    }
                }
            }
            else
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Part {partGuid} is already existing on server side, we will prepare and draw it again");
                // The reference exists for this material here, so DoPrepareDrawMachinablePart
                // finds or creates its machinable part for this machine and draws it again.
                result = DoPrepareDrawMachinablePart(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, machinablePartEntity, out partToProduceId, out partTools, arCutMachine.MachineEntity, condition);
            }


            // partToProduceId is still -1 when no machinable part was found or created, so this
            // lookup then uses id -1.
            var pceActCut = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntity(partToProduceId, pceEntityName);

            // The extra preview refresh is only applied when SolrozoCam is version 4.1.0 with a
            // revision below 2891; any other version skips it.
            bool needRefreshDrafter = (isSolrozoCamUtil.Version.Major == 4 && isSolrozoCamUtil.Version.Minor == 1 && isSolrozoCamUtil.Version.Build == 0 && isSolrozoCamUtil.Version.Revision < 2891);
            // The chamfer check is made only inside this version branch. With no chamfers, or no
            // part entity for partToProduceId, nothing is copied.
            if (needRefreshDrafter)
            {
                var chamfers = partCam3D.Toolings.Parts.Chamfers;
                if (pceActCut != null && chamfers != null && chamfers.Count > 0)
                {
                    //HSDEV 294154 : le PCE n'est pas rafraichi car ce cas ne passe pas par DrawPart (dans le cas des chanfreins!)
                    //la zone de l'image du PCE est alors incorrecte
                    //Il faut donc un rafraichissement meme dans ce cas. sinon l'image est fausse
                    string tmpExportFile = Path.GetTempFileName();
                    pceActCut.GetFieldValueInFile("_BASE_PROCESSUS", ref tmpExportFile);
                    pceActCut.SetFieldValueFromFile("_BASE_PROCESSUS_WITH_PHOTO", tmpExportFile);
                    pceActCut.Save();
                    pceActCut.Refresh();
                    if (File.Exists(tmpExportFile))
                    {
                        File.Delete(tmpExportFile);
                    }
                }
            }

            // enregistrement de l'emf pour la preivew
            PartExportPreviewInternal(previewFile, actcutRM, pceActCut);

            // The result does not include the preview step, which runs in every branch after the
            // guards and deletes any old file first.
            return result;
        }

        /// <summary>
        /// Importe une pièce à partir d'un fichier 3D
        /// </summary>
        /// <param name="cuttingMachineManager">Cutting machine</param>
        /// <param name="fileName">Nom du fichier en input</param>
        /// <param name="partGuid">Guid sur la pièce résultat</param>
        /// <param name="partThickness">épaisseur</param>
        /// <param name="previewFile">Emf de preview à générer sur le serveur</param>
        /// <param name="materialCodeName">Material à prendre pour les attributs de qualité dans les règles de découpe</param>
        /// <param name="partTools">Outils de la pièce</param>
        /// <returns></returns>
        public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Start import Part {partGuid} from 3D file");
            bool result = false;
            partTools = default(List<RemoteTool>);
            // Unlike the Cam3D import, the thickness comes from the caller here. A quality named
            // after materialCodeName is also found or created for the rule attributes.
            ICutMachine cutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(isCuttingMachine.Id));

            if (cutMachine == null)
            {
                return result;
            }

            var materialMngr = new SolrozoCamMaterialManager(isContext);
            var matToUse = SolrozoCamHelper.ToEntity(materialMngr.FindMaterialFromGradeAndThickness(materialCodeName, partThickness, true, false));
            if (matToUse == null)
            {
                return result;
            }

            IEntity qualityToUse = materialMngr.FindOrCreateQuality(materialCodeName);
            if (qualityToUse == null)
            {
                return result;
            }
            IEntity condition = cutMachine.CutMachineInfo.GetDefaultCondition(matToUse);
            if (condition == null)
            {
                return result;
            }

            // actcutRM is created only after every guard has passed. CreateReferenceFrom3DFile can
            // return several pairs of part and machinable part from one file, and each pair is
            // handled in turn.
            var actcutRM = ActcutReferenceManager.Create();
            var partsOut = actcutRM.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(isContext.Context), partGuid, fileName, qualityToUse, cutMachine.MachineEntity, condition);
            if (partsOut != null && partsOut.Count() > 0)
            {
                foreach (var partOut in partsOut)
                {
                    var partActCut = partOut.Item1;
                    var mpc = partOut.Item2;

                    // Each machinable part is saved before chamfers are prepared. A failed
                    // PrepareChanfer skips only the preview and the success flag for that pair;
                    // the saved machinable part stays.
                    actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(isContext.Context), mpc, true);
                    if (!Drafter.PrepareChanfer(isContext.Context, partActCut.Id32, modifyPartDelegate(actcutRM), out partTools))
                    { continue; }

                    // Every pair writes to the same previewFile, so the preview of the last
                    // successful pair remains. partTools holds whatever the last PrepareChanfer
                    // call returned.
                    PartExportPreviewInternal(previewFile, actcutRM, partActCut);
                    result = true;
                }
            }
            // True once any pair has succeeded; a null or empty result from the 3D file gives
            // false.
            return result;
        }

        /// <summary>
        /// Extrait le preview en file a partir d'une entité part resultat de l'ordo
        /// </summary>
        /// <param name="resultPart">PCe_ENTITY</param>
        /// <param name="emfFile">emf file a générer sur le serveur</param>
        /// <returns></returns>
        public bool PartExportPreview(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity resultPart, string emfFile)
        {
            // A new reference manager is created for each call, and the wrapper entity is
            // unwrapped before the EMF is written.
            var actcutRM = ActcutReferenceManager.Create();
            return PartExportPreviewInternal(emfFile, actcutRM, SolrozoCamHelper.ToEntity(resultPart));
        }



        /// <summary>
        /// 引数のpartNameをキーにAlmacamの編集済みデータからPartを検索します。
        /// </summary>
        /// <param name="partName">検索キーとするpartのGUID</param>
        /// <param name="cutMachineId"> (optional) Specific cut machine Id</param>
        /// <returns>Almacamの編集済みデータ</returns>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMachinablePart(string partName, long cutMachineId = -1)
        {
            // The first query selects machinable parts whose cut machine type is cutMachineId, or
            // this machine's Id when it is -1, and whose reference field equals partName. The
            // first hit is used to list its machinable parts, and the first of those is returned.
            string partNameValue = partName;

            var mpcPartEntities = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntityList(mpcEntityName, LogicOperator.And, mpcCutMachineTypeFieldName, ConditionOperator.Equal, cutMachineId == -1 ? isCuttingMachine.Id : cutMachineId, mpcReferenceFieldName, ConditionOperator.Equal, partNameValue);
            mpcPartEntities.Fill(false);
            if (mpcPartEntities.Count() > 0)
            {
                IActcutReferenceManager actcutRM = ActcutReferenceManager.Create();
                IEntity referenceEntity = mpcPartEntities.First();
                return new Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity(actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(isContext.Context), referenceEntity).FirstOrDefault());
            }

            // Fallback when no machinable part matched: the part entities of that machine are
            // loaded in full, and the first whose DefaultValue equals partName ignoring case is
            // returned. The result is wrapped even when nothing matched.
            var partEntities = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntityList(pceEntityName, cutMachineRFieldName, ConditionOperator.Equal, cutMachineId == -1 ? isCuttingMachine.Id : cutMachineId);
            partEntities.Fill(false);
            return new Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity(partEntities.FirstOrDefault(item => item.DefaultValue.ToUpperInvariant() == partNameValue.ToUpperInvariant()));
        }

        /// <summary>
        /// 現在Almacam上で編集中のPartを、引数のPartリストのデータを使って更新します。
        /// </summary>
        /// <param name="nestParts">更新対象のリスト</param>
        /// <returns>更新されたインスタンスのIdのリスト</returns>
        public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            // toReturn gathers the instance Ids saved by DoSomePartUpdate.
            // toProducePartsReferencesModified holds the Ids whose fields were already written
            // during this call, so the same entity is not written twice.
            List<long> toReturn = new List<long>();
            List<long> toProducePartsReferencesModified = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
            {
                // Nest parts are grouped by Guid. The first entry of each group supplies the
                // shared field values, and the whole group goes on to the instance update.
                // Example: three entries with one Guid give one field write and a three-entry list
                // for DoSomePartUpdate.
                foreach (var part in nestParts.GroupBy(np => np.Guid))
                {
                    NestPart partConfig = part.First();
                    bool dataModified = false;
                    IEntity instance = null;

                    // Looks up the entities of type _MACHINABLE_PART_INSTANCE whose
                    // _MACHINABLE_PART_REFERENCE equals the Guid. Only the first one is used, and
                    // a Guid with none is skipped entirely.
                    IEntityList instanceList = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList("_MACHINABLE_PART_INSTANCE", "_MACHINABLE_PART_REFERENCE", ConditionOperator.Equal, partConfig.Guid);
                    instanceList.Fill(false);

                    if (instanceList != null && instanceList.Count > 0)
                    {
                        instance = instanceList.FirstOrDefault();

                        if (!toProducePartsReferencesModified.Contains(instance.Id))
                        {
                            // A failure while setting fields or saving is reported through
                            // RaiseSolrozoCAMError and leaves dataModified false. No instances are
                            // then created or updated for that Guid, but the parent and
                            // preparation steps still run.
                            try
                            {
                                SetMachinablePartFieldsValue(partConfig, instance, encoder);
                                instance.Save();
                                toProducePartsReferencesModified.Add(instance.Id);
                                dataModified = true;
                            }
                            catch (Exception ex)
                            {
                                RaiseSolrozoCAMError(ex.Message);
                            }
                        }

                        if (dataModified)
                        {
                            toReturn.AddRange(DoSomePartUpdate(part.ToList(), instance, forceCreation));
                        }

                        // The parent machinable part for this machine gets its gap and rotation
                        // data. The non-short-circuit | makes both updates run, and the parent is
                        // saved only when either one reported a change.
                        var parentPart = SolrozoCamHelper.ToEntity(FindMachinablePart(partConfig.Guid));
                        if (parentPart != null && (UpdateSolrozoCamMachinablePartParentGap(partConfig, parentPart) | UpdateSolrozoCamMachinablePartParentData(partConfig, parentPart)))
                        {
                            parentPart.Save();
                        }

                        // With validPrep, every machinable part listed for the instance is saved
                        // again with the flag true, except the one whose Id32 equals the parent's.
                        // With no parent, -1 is compared and every listed part is saved.
                        if (validPrep)
                        {
                            IEnumerable<IEntity> alternativePreparations = null;

                            var actcutRM = ActcutReferenceManager.Create();
                            alternativePreparations = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this.isContext.Context), instance);

                            if (alternativePreparations != null && alternativePreparations.Count() > 0)
                            {
                                foreach (var prep in alternativePreparations)
                                {
                                    if ((parentPart != null ? parentPart.Id32 : -1) != prep.Id32)
                                        actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.isContext.Context), prep, true);
                                }
                            }
                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// 現在Almacam上で編集中のPartを、引数のPartリストのデータに基づいて消去します。
        /// </summary>
        /// <param name="nestParts">消去対象のリスト</param>
        /// <returns>true/false</returns>
        public bool PartRemoveListFromProduction(List<NestPart> nestParts)
        {
            // result starts true and is ANDed with each deletion result, so one false makes the
            // whole call false. A null or empty list returns true.
            bool result = true;

            if (nestParts != null && nestParts.Count > 0)
            {
                nestParts.ForEach(part =>
                {
                    // With PartStep.MachinablePart and the workshop filter, this removes only
                    // the production link and 2D data for the current machine, not the part
                    // itself.
                    result &= DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true); //Ne supprime plus la pièce complétement mais seulement le lien
                });
            }

            return result;
        }

        /// <summary>
        /// 現在Almacamで編集中のPartを、引数のPartのリストのデータを使って更新します。
        /// </summary>
        /// <param name="nestParts">更新対象のリスト</param>
        /// <returns></returns>
        public bool PartUpdateItemList(List<NestPart> nestParts)
        {
            // Each nest part is matched through the to-produce entity whose nested reference field
            // equals its Guid. A part with no match makes the result false, and the loop continues
            // with the next part.
            bool result = true;
            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var part in nestParts)
                {
                    IEntityList machinablePartRefToProduceEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(mpcRefToProduceFieldName, nedNestedIdFieldName, ConditionOperator.Equal, part.Guid);
                    machinablePartRefToProduceEntities.Fill(false);
                    IEntity mainParentPart = machinablePartRefToProduceEntities.FirstOrDefault();
                    if (mainParentPart == null)
                    {
                        result = false;
                        continue;
                    }

                    //On update la MPC actuelle
                    result &= UpdateMachinablePart(mainParentPart, part);
                }
            }

            return result;
        }

        /// <summary>
        /// Part¡ÊNEST_PART¡ËのListを投げると、NEST_PARTのReferenceIdに存在するGUIDリストを重複なしのListで返却してきます。
        /// </summary>
        /// <param name="nestParts">分解対象のリスト</param>
        /// <returns>GUIDのリスト</returns>
        public List<long> GetListFromNestPart(List<NestPart> nestParts)
        {
            // Each distinct Guid is queried once, because Distinct removes repeats from the input.
            // The Ids of all nested entities whose reference field equals that Guid are collected
            // in query order.
            List<long> returns = new List<long>();

            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var referenceId in nestParts.Select(part => part.Guid).Distinct())
                {
                    IEntityList machinablePartRefNested = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(nedEntityName, nedReferenceFieldName, ConditionOperator.Equal, referenceId);
                    machinablePartRefNested.Fill(false);

                    foreach (var mpc in machinablePartRefNested)
                    {
                        if (mpc != null)
                        {
                            returns.Add(mpc.Id);
                        }
                    }
                }
            }

            return returns;
        }

        /// <summary>
        /// MPCのIdリストを渡すとMPCを返してくれます
        /// </summary>
        /// <param name="partToProduceRefList"></param>
        /// <returns></returns>
        internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
        {
            // Ids that resolve to no machinable part entity are skipped, so the result can be
            // shorter than the input; the order follows the input.
            List<IEntity> returns = new List<IEntity>();

            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                foreach (var referenceId in partToProduceRefList)
                {
                    var mpc = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntity(referenceId, mpcEntityName);
                    if (mpc != null)
                    {
                        returns.Add(mpc);
                    }
                }
            }

            return returns;
        }

        /// <summary>
        /// 現在Almacamで編集中のPartを、引数のstringのリストにGUIDが存在するものに対して削除処理を行います。
        /// </summary>
        /// <param name="partGuidList">基準となるGUIDのリスト</param>
        /// <returns>true/false</returns>
        public bool PartRemoveList(List<string> partGuidList)
        {
            // Every Guid is deleted with PartStep.All and no workshop filter, and result is the
            // AND of the deletion results.
            bool result = true;
            foreach (var guid in partGuidList)
            {
                result &= DeleteMachinablePart(guid);
            }
            return result;
        }

        /// <summary>
        /// Machinable Partの削除を行います。
        /// </summary>
        /// <returns>true or false</returns>
        public bool DeleteMachinablePartBase(string partName)
        {
            // Uses the same defaults as PartRemoveList: all steps and no workshop filter.
            return DeleteMachinablePart(partName);
        }

        /// <summary>
        /// PartのフィールドMachinable PartやPartのプレビューなどを選択して消去できます。
        /// </summary>
        /// <param name="partName">消すPartの名称</param>
        /// <param name="partStep">選択して削除するフィールド情報</param>
        /// <param name="filterOnWS">Filter sur le WS s'il est renseigné</param>
        /// <returns>true or false</returns>
        public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
        {
            // Each machinable part entity whose reference field equals partName gets its own
            // transaction, saved at the end of its iteration, so deletions for earlier entities
            // are already saved when later ones run.
            IEntityList mpcInstanceEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(mpcEntityName, mpcReferenceFieldName, ConditionOperator.Equal, partName);
            mpcInstanceEntities.Fill(false); // Faire un fill sur une grosse Id List est super lent, mais là on a besoin de récupérer tous les champs Actcut de la mpc_instance

            foreach (IEntity mpcInstanceEntity in mpcInstanceEntities)
            {
                // With filterOnWS, an entity is skipped unless the workshop reference on its
                // implemented entity has this machine's Id. A missing implemented entity or
                // workshop gives null, which is never equal to the Id, so such an entity is
                // skipped too.
                if (filterOnWS)
                {
                    IEntity workshopEntity = mpcInstanceEntity.ImplementedEntity;
                    long? workshopId = workshopEntity?.GetFieldValueAsEntity(pceWorkshopRefFieldName)?.Id;
                    if (workshopId != isCuttingMachine.Id)
                    {
                        continue;
                    }
                }

                // Get Existing PCE.
                IEntityList pceEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(pceEntityName, mpcReferenceFieldName, ConditionOperator.Equal, partName);
                // partStep is a flag set, and each list is filled only when its bit is set.
                // Example: PartStep.MachinablePart fills the 2D and to-produce lists and leaves
                // the part and sheet lists unfilled.
                if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
                {
                    pceEntities.Fill(false);
                }

                // Get Existing 2d preport.
                IEntityList preportEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(pcEntityName, pcReferenceFieldName, ConditionOperator.Equal, mpcInstanceEntity.ImplementedEntityId);

                // Get Existing references to produce.
                IEntityList toProduceEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(mpcRefToProduceFieldName, pcReferenceFieldName, ConditionOperator.Equal, mpcInstanceEntity.ImplementedEntityId);
                if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
                {
                    preportEntities.Fill(false);
                    toProduceEntities.Fill(false);
                }

                // Get Existing sheet.
                IEntityList sheetEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(sheSheetEntityName, pcReferenceFieldName, ConditionOperator.Equal, mpcInstanceEntity.GetFieldValue(sheSheetEntityName));
                if ((partStep & PartStep.Reference) == PartStep.Reference)
                {
                    sheetEntities.Fill(false);
                }

                // One transaction deletes the entities of all four lists for this machinable part
                // and is saved once, after the last delete.
                Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(isContext.Context).CreateTransaction();

                foreach (IEntity preportEntity in preportEntities)
                {
                    transaction.DeleteEntity(preportEntity);
                }
                foreach (IEntity pceEntity in pceEntities)
                {
                    transaction.DeleteEntity(pceEntity);
                }
                foreach (IEntity toProduceEntity in toProduceEntities)
                {
                    transaction.DeleteEntity(toProduceEntity);
                }
                foreach (IEntity sheetEntity in sheetEntities)
                {
                    transaction.DeleteEntity(sheetEntity);
                }
                transaction.Save();
            }
            return true;
        }

        /// <summary>
        /// 複数のPartのTool情報を、PartのGUIDをキーにしたリストで返却します。Key=GUID Value=Tool RemoteTool
        /// </summary>
        /// <param name="partGuidList">抽出対象のPartリスト</param>
        /// <returns>Machining情報のリスト</returns>
        public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
        {
            // Stays null until some part yields tools, so a call where no part has tools returns
            // null rather than an empty dictionary. Parts without tools get no key.
            Dictionary<string, List<RemoteTool>> toReturn = null;

            if (partGuidList != null && partGuidList.Count() > 0)
            {
                // On boucle
                for (int i = 0; i < partGuidList.Length; i++)
                {
                    var partGuid = partGuidList[i];
                    // Parts whose lookup gives no entity, or an Id32 of 0 or less, are skipped.
                    IEntity mpcInstance = SolrozoCamHelper.ToEntity(FindMachinablePart(partGuid));
                    if (mpcInstance != null && mpcInstance.Id32 > 0)
                    {
                        List<RemoteTool> tools = Drafter.GetPartListTools(this.isContext.Context, mpcInstance.Id32);
                        if (tools != null && tools.Count > 0)
                        {
                            if (toReturn == null)
                            {
                                toReturn = new Dictionary<string, List<RemoteTool>>();
                            }

                            foreach (var toolSource in tools)
                            {
                                if (!toReturn.ContainsKey(partGuid))
                                {
                                    toReturn.Add(partGuid, new List<RemoteTool>());
                                }

                                // Tools are merged by Code per part. The first occurrence keeps
                                // its own Qty and each further one adds its Qty: tools A(Qty 3),
                                // A(Qty 1), A(Qty 1) give Qty 5.
                                var alreadyAddForThisnestIdToolResume = toReturn[partGuid].Where(tool => tool.Code == toolSource.Code).FirstOrDefault();

                                if (alreadyAddForThisnestIdToolResume == null)
                                {
                                    // A new RemoteTool is built for the first occurrence, so
                                    // adding quantities later changes this object and not the one
                                    // returned by the drafter.
                                    alreadyAddForThisnestIdToolResume = new RemoteTool()
                                    {
                                        Code = toolSource.Code,
                                        Libelle = toolSource.Libelle,
                                        Qty = toolSource.Qty,
                                    };
                                    toReturn[partGuid].Add(alreadyAddForThisnestIdToolResume);
                                }
                                else
                                {
                                    alreadyAddForThisnestIdToolResume.Qty += toolSource.Qty;
                                }
                            }

                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// PCEに項目が足りない場合に補完するメソッドです。すでに登録されている項目がある場合はスキップします。
        /// </summary>
        /// <param name="fixError">エラーを訂正するオプション</param>
        /// <returns>true/false</returns>
        public bool CheckCustomFields(bool fixError)
        {
            // The same field list is used for both entity types, and fixError is passed through
            // unchanged to each call.
            var context = isContext.Context;
            List<ISolrozoCamCustomField> customFields = GetSolrozoCamCustomFieldList();
            // Fields are added to _MACHINABLE_PART only when creating them on
            // _PCE_PROFILE_DEFINITION succeeded; its own outcome is the result.
            if (CreateCustomFields(context, "_PCE_PROFILE_DEFINITION", customFields, fixError))
            {
                return CreateCustomFields(context, "_MACHINABLE_PART", customFields, fixError);
            }
            return false;
        }

        /// <summary>
        /// 回転Offcutで指定した角度を2Dで回転させます。
        /// </summary>
        /// <param name="offcutGuid">回転対象のGuid</param>
        /// <param name="angle">回転させいた角度。90,180,270。正数の場合は左回り、負数の場合は右回りです。</param>
        /// <returns>true/false</returns>
        public bool RotateOffcut(string offcutGuid, double angle)
        {
            bool result = false;

            // A stock manager on the same context resolves the Guid to an offcut entity. An
            // unknown Guid leaves the result false, and no rotation is requested.
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(isContext);
            IEntity offcutEntity = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (offcutEntity != null)
            {
                // The outcome of the Drafter rotation is returned.
                result = Drafter.RotateOffcut(isContext.Context, offcutEntity.Id32, angle);
            }
            return result;
        }

        /// <summary>
        /// サーバー側で自動描画を行います。
        /// </summary>
        /// <param name="nestParts">見積もり対象のParts一覧</param>
        /// <returns></returns>
        public bool DoAutomaticMachining(List<NestPart> nestParts)
        {
            // Each part found by Guid for this machine is marked Complete and saved. Parts that
            // are not found are skipped, and result stays true.
            bool result = true;

            if (nestParts != null && nestParts.Count > 0)
            {
                foreach (var part in nestParts)
                {
                    IEntity definitivePart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(part.Guid));
                    if (definitivePart != null)
                    {
                        definitivePart.Complete = true;
                        definitivePart.Save();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 面データからOffcutを作成し、アルマキャム上に取り込みます。
        /// </summary>
        /// <param name="cuttingMachineManager"></param>
        /// <param name="offcutExists">既に存在していればtrue、していなければfalse</param>
        /// <param name="face">作成したいOffcutの面データ</param>
        /// <param name="offcutGuid">OffcutのGuid</param>
        /// <param name="previewFile">プレビュー用のemfのパス</param>
        /// <param name="materialCodeName">Materialのコードネーム</param>
        /// <param name="thickness">厚み</param>
        /// <returns>true/false</returns>
        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            // Returns false when the machine or the material is missing. Otherwise result reflects
            // only DrawOffcut, so with face null it stays false even if the preview is exported.
            bool result = false;

            var materialMngr = new SolrozoCamMaterialManager(isContext);
            ICutMachine arCutMachine = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(isCuttingMachine.Id));
            if (arCutMachine == null)
            {
                return result;
            }
            var matToUse = SolrozoCamHelper.ToEntity(materialMngr.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true, false));
            if (matToUse == null)
            {
                return result;
            }
            var condition = arCutMachine.CutMachineInfo.GetDefaultCondition(matToUse);

            // Offcut生成
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(isContext);
            IEntity offcutToUse = null;
            // With a face, the offcut entity is created under the material and drawn, with
            // offcutExists passed on to the drafter. Without a face, an existing offcut is looked
            // up by Guid instead.
            if (face != null)
            {
                Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity parentMaterial = new Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity(matToUse);
                offcutToUse = SolrozoCamHelper.ToEntity(solrozoCamStockManager.CreateSolrozoCamOffcutEntity(offcutGuid, parentMaterial));
                result = Drafter.DrawOffcut(isContext.Context, offcutToUse.Id32, face, offcutExists);
                // Refreshed after drawing, because the drafter worked on the entity only through
                // its Id32.
                offcutToUse.Refresh();
            }
            else
            {
                offcutToUse = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            }

            if (offcutToUse != null)
            {
                var resultStock = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntity(offcutToUse.Id, "_STOCK");
                // The old preview is removed before the export, so a missing stock entity leaves
                // no preview file at all.
                if (File.Exists(previewFile))
                {
                    File.Delete(previewFile);
                }
                if (resultStock != null)
                {
                    // The nesting manager exports the offcut's Dpr and preview by Guid;
                    // previewFile itself is only deleted here and is not passed on.
                    if (resultStock.Id >= 0)
                    {
                        var nestMgr = new SolrozoCamNestingManager(isContext);
                        nestMgr.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds or creates the machinable part of the reference machinablePart for mainCutMachine,
        /// then redraws it with the final DrawPart flag true. When the Cam3D data has chamfers, the
        /// geometry of the machinable part found by partIdentifier is reset first. If none is
        /// found, drawing is skipped and the method returns true with partTools null.
        /// partToProduceId receives the found Id or -1, and with -1 nothing is drawn and true is
        /// returned.
        /// </summary>
        private bool DoPrepareDrawMachinablePart(string partIdentifier, Cam3D partCam3D, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, IActcutReferenceManager actcutRM, IEntity machinablePart, out long partToProduceId, out List<RemoteTool> partTools, IEntity mainCutMachine, IEntity condition)
        {
            bool result = true;
            partTools = null;

            int partInstance = FindOrCreateMachinablePart(actcutRM, machinablePart, mainCutMachine, condition);

            if (partInstance > 0)
            {
                bool skipDrawing = false;
                var chamfers = partCam3D.Toolings.Parts.Chamfers;
                if (chamfers != null && chamfers.Count > 0)
                {
                    // FindMachinablePart searches by name under this class's machine, not by the
                    // partInstance Id found above.
                    IEntity mpcInstance = SolrozoCamHelper.ToEntity(FindMachinablePart(partIdentifier));
                    if (mpcInstance != null)
                    {
                        actcutRM.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(isContext.Context), mpcInstance);
                    }
                    else
                    {
                        skipDrawing = true;
                    }
                }

                if (!skipDrawing)
                {
                    result &= Drafter.DrawPart(isContext.Context, partInstance, partCam3D, toolingGrants, bradavanStartingPoints, modifyPartDelegate(actcutRM), out partTools, true);
                }
            }

            partToProduceId = partInstance;
            return result;
        }

        /// <summary>
        /// Ajout ou mise à jour des instances.
        /// </summary>
        private List<long> DoSomePartUpdate(List<NestPart> nestParts, IEntity definitivePart, bool forceCreation)
        {
            List<long> returns = new List<long>();

            // Instances are looked up by the first nest part's Guid only; when called from
            // PartSendToProduction every entry of the list shares that Guid.
            IEntityList machinablePartInstanceEntities = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.GetEntityList(mpcInstanceName, "_MACHINABLE_PART_REFERENCE", ConditionOperator.Equal, nestParts.First().Guid);
            machinablePartInstanceEntities.Fill(false);

            // With no instances yet, or with forceCreation, one new instance per nest part is
            // created and linked to definitivePart's Id, even if instances already exist.
            // Otherwise the existing instances are updated in place.
            if (machinablePartInstanceEntities.Count == 0 || forceCreation)
            {
                foreach (var np in nestParts)
                {
                    IEntity machinablePartInstance = SolrozoCamHelper.ToContext(this.isContext.Context).EntityManager.CreateEntity(mpcInstanceName);
                    machinablePartInstance.SetFieldValue(mpcInstanceRFieldName1, definitivePart.Id);
                    SaveMachinablePartInstance(returns, np, machinablePartInstance);
                }
            }
            else
            {
                List<int> updatedNestDetIds = new List<int>();
                foreach (IEntity machinablePartInstance in machinablePartInstanceEntities)
                {
                    // Each existing instance is matched to a nest part by the NestdetId stored in
                    // it. Example: instances 11 and 12 with nest parts 11 and 13 update 11 and log
                    // 12 as unmatched. The later check then logs that some nest part has no
                    // instance, because 13 is left over.
                    int nedId = machinablePartInstance.GetFieldValueAsInt(mpcInstanceRFieldName3);
                    NestPart np = nestParts.FirstOrDefault(item => item.NestdetId == nedId);
                    if (np != null)
                    {
                        SaveMachinablePartInstance(returns, np, machinablePartInstance);
                        updatedNestDetIds.Add(nedId);
                    }
                    else
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"No nest part found for the NestDetId : {nedId}");
                    }
                }

                // The missing-instance check runs only when at least one instance matched. With
                // none matched, only the per-instance errors are logged, and nothing new is
                // created.
                if (updatedNestDetIds.Count > 0)
                {
                    if (nestParts.Select(np => np.NestdetId).ToList().Except(updatedNestDetIds).Any())
                    {
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Some nest parts have no machinable part instance");
                    }
                }
            }

            return returns;
        }

        /// <summary>
        /// Enregistre les données d'une instance de pièce.
        /// </summary>
        private void SaveMachinablePartInstance(List<long> returns, NestPart nestPart, IEntity machinablePartInstance)
        {
            // The NestPart fields, with NestdetId, are written and saved first; then the Guid,
            // quantity, catalog flag and priority are set and saved again. The Id goes into
            // returns only after both saves. Any exception is reported through
            // RaiseSolrozoCAMError instead of being thrown, so the caller goes on with the next
            // part.
            try
            {
                SetMachinablePartFieldsValue(nestPart, machinablePartInstance, encoder, nestPart.NestdetId);
                machinablePartInstance.Save();
                machinablePartInstance.SetFieldValue(mpcInstanceGuidFieldName, nestPart.Guid);
                machinablePartInstance.SetFieldValue(mpcInstanceQuantityFieldName, nestPart.Quantity);
                machinablePartInstance.SetFieldValue(mpcInstanceCatalogPartFieldName, nestPart.IsCatalogPart);
                machinablePartInstance.SetFieldValue(mpcInstancePriorityFieldName, nestPart.Priority);
                machinablePartInstance.Save();
                returns.Add(machinablePartInstance.Id);
            }
            catch (Exception ex)
            {
                RaiseSolrozoCAMError(ex.Message);
            }
        }

        /// <summary>
        /// Instance machinablePartの新規作成メソッドです。
        /// </summary>
        private IEntity DoCreateMachinablePart(string partIdentifier, IEntity materialEntity, IEntity cutMachine, IActcutReferenceManager actcutRM, IEntity condition)
        {
            // The reference is created under the material, and its default method field is set to
            // the cut machine and saved. The machinable part is then created from it, with the
            // same identifier as its name.
            IEntity referenceEntity = actcutRM.CreateReference(SolrozoCamHelper.ToContext(isContext.Context), partIdentifier, materialEntity);
            referenceEntity.SetFieldValue(mpcDefaultMethIdFieldName, cutMachine);
            referenceEntity.Save();
            IEntity machinablePart = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(isContext.Context), referenceEntity, cutMachine, condition, partIdentifier, 0, false);
            machinablePart.Refresh();
            return machinablePart;
        }

        /// <summary>
        /// Recherche la pièce machinée de la référence pour le cut machine, ou la crée.
        /// </summary>
        private int FindOrCreateMachinablePart(IActcutReferenceManager actcutRM, IEntity referenceEntity, IEntity cutMachine, IEntity condition)
        {
            IEntity machinablePart = null;
            IEnumerable<IEntity> machinableParts = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(isContext.Context), referenceEntity);
            bool found = false;

            // Preparations for other cut machine types are deleted one by one, each in its own
            // transaction, and a failed delete is swallowed. Among the preparations matching the
            // machine, the last one listed is kept.
            if (machinableParts.Count() > 0)
            {
                foreach (IEntity mpc in machinableParts)
                {
                    if (mpc.GetFieldValueAsLong(mpcCutMachineTypeFieldName) != cutMachine.Id32)
                    {
                        try
                        {
                            var transaction = SolrozoCamHelper.ToContext(isContext.Context).CreateTransaction();
                            transaction.DeleteEntity(mpc);
                            transaction.Save();
                        }
                        catch
                        {
                        }
                        continue;
                    }
                    found = true;
                    machinablePart = mpc;
                }
            }

            // When none matches, a machinable part is created with the reference's DefaultValue as
            // its name and saved. The reference's default cut machine type is then set to this
            // machine.
            if (!found)
            {
                machinablePart = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(isContext.Context), referenceEntity, cutMachine, condition, referenceEntity.DefaultValue, 0, false);
                actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(isContext.Context), machinablePart, true);
                referenceEntity.SetFieldValue(pceCutMachineTypeFieldName, cutMachine);
                referenceEntity.Save();
            }

            // Returns -1 only when nothing was found and creation gave null;
            // DoPrepareDrawMachinablePart draws only for values above 0.
            if (machinablePart == null)
            {
                return -1;
            }
            return machinablePart.Id32;
        }

        /// <summary>
        /// Recherche une référence de pièce par son nom, filtrée par matière si materialId est positif.
        /// </summary>
        private IEntity FindReferencePart(string partName, long materialId)
        {
            IEntityList referenceEntities;
            // A negative materialId such as -1 drops the material condition and matches on name
            // alone; 0 and above filter by material as well.
            if (materialId >= 0)
            {
                referenceEntities = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntityList(pceReferenceFieldName, LogicOperator.And, matMaterialFieldName, ConditionOperator.Equal, materialId, pceNameFieldName, ConditionOperator.Equal, partName);
            }
            else
            {
                referenceEntities = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntityList(pceReferenceFieldName, pceNameFieldName, ConditionOperator.Equal, partName);
            }
            referenceEntities.Fill(false);
            if (referenceEntities.Count == 0)
            {
                return null;
            }
            // With several matches, the first one in the loaded list is returned.
            return referenceEntities[0];
        }

        /// <summary>
        /// Update Machinable part fields and quantity from the NestPart.
        /// </summary>
        /// <param name="mainParentPartWithNoData">Machinable part to update.</param>
        /// <param name="part">NestPart contains the data and the quantity.</param>
        private bool UpdateMachinablePart(IEntity mainParentPartWithNoData, NestPart part)
        {
            bool done;
            try
            {
                // The fields are written first; the quantity rule below then decides whether the
                // stored quantity follows part.Quantity.
                SetMachinablePartFieldsValue(part, mainParentPartWithNoData, encoder);
                int quantity = mainParentPartWithNoData.GetFieldValueAsInt(mpcQuantityFieldName);
                int stepQuantity = mainParentPartWithNoData.GetFieldValueAsInt(mpcSTPFieldName);
                // A rising quantity is always taken; a lower one only if it stays within the step
                // quantity of the current value. Example with stored 10 and step 4: 12 is set, 7
                // is set because 10 − 4 = 6 ≤ 7, and 5 is refused, leaving 10.
                if (quantity < part.Quantity)
                {
                    mainParentPartWithNoData.SetFieldValue(mpcQuantityFieldName, part.Quantity);
                }
                else if (quantity > part.Quantity && quantity - stepQuantity <= part.Quantity)
                {
                    mainParentPartWithNoData.SetFieldValue(mpcQuantityFieldName, part.Quantity);
                }
                mainParentPartWithNoData.Save();
                // done is true only when the stored quantity equals part.Quantity after saving, so
                // the refused drop from 10 to 5 returns false although the fields were saved.
                done = mainParentPartWithNoData.GetFieldValueAsInt(mpcQuantityFieldName) == part.Quantity;
            }
            catch (Exception ex)
            {
                // Errors are reported with the part name as a prefix and return false instead of
                // throwing, so PartUpdateItemList continues with its next part.
                RaiseSolrozoCAMError(part.PartName + " : " + ex.Message);
                done = false;
            }
            return done;
        }

        /// <summary>
        /// カスタム項目のリストを返します。
        /// </summary>
        private List<ISolrozoCamCustomField> GetSolrozoCamCustomFieldList()
        {
            // Each field uses its name as both name and label, and all are editable in every
            // section and visible. All are strings except the nest Id, which is an integer, and
            // the two unit fields carry UnitConverter.sLibUnit() as their last argument. The list
            // matches, field for field, the fields set in SetMachinablePartFieldsValue, so a field
            // added there needs an entry here for CheckCustomFields to create it.
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField(mpcContractRefFieldName, mpcContractRefFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcContractDescriptionFieldName, mpcContractDescriptionFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectNameFieldName, mpcProjectNameFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectDescriptionFieldName, mpcProjectDescriptionFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcDrawingNameFieldName, mpcDrawingNameFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPceAssemblyFieldName, mpcPceAssemblyFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPceReferenceFieldName, mpcPceReferenceFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcDesignationFieldName, mpcDesignationFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPieceKeyDescriptionFieldName, mpcPieceKeyDescriptionFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcTreatmentNameFieldName, mpcTreatmentNameFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcFinishNameFieldName, mpcFinishNameFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcComment1FieldName, mpcComment1FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcComment2FieldName, mpcComment2FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcComment3FieldName, mpcComment3FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcComment4FieldName, mpcComment4FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcCompanyDataFieldName, mpcCompanyDataFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectComment1FieldName, mpcProjectComment1FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectComment2FieldName, mpcProjectComment2FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectComment3FieldName, mpcProjectComment3FieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcProjectSourceFieldName, mpcProjectSourceFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPartSourceFieldName, mpcPartSourceFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPieceKeyPieceDefinitionFieldName, mpcPieceKeyPieceDefinitionFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPieceKeyDocumentFieldName, mpcPieceKeyDocumentFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcPreparationDegreeFieldName, mpcPreparationDegreeFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcExecutionClassFieldName, mpcExecutionClassFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcLengthUnitFieldName, mpcLengthUnitFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()),
                new SolrozoCamCustomField(mpcWidthUnitFieldName, mpcWidthUnitFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()),
                new SolrozoCamCustomField(mpcToolNameListFieldName, mpcToolNameListFieldName, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(mpcNestIdFieldName, mpcNestIdFieldName, FieldDescriptionType.Integer, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
            };
        }

        /// <summary>
        /// PartのフィールドにNestPartの情報を設定します。
        /// </summary>
        /// <param name="machiningInfo">設定するNestPart</param>
        /// <param name="machinablePart">更新対象のPart</param>
        /// <param name="encoder">コード化の仕方のパターン</param>
        /// <param name="nedDetId">NestDetId</param>
        private static void SetMachinablePartFieldsValue(NestPart machiningInfo, IEntity machinablePart, Encoder encoder = null, int? nedDetId = null)
        {
            // Because this method is static, callers pass the encoder explicitly. Each string goes
            // through ToASCII with that encoder before it is set, and nothing is saved here.
            try
            {
                // Some targets differ in name from their source: CustomerName goes to the company
                // data field, PhaseName to the piece definition key, JobName to the document key
                // and MaterialName to the designation.
                machinablePart.SetFieldValue(mpcContractRefFieldName, machiningInfo.ContractName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcContractDescriptionFieldName, machiningInfo.ContractDescription.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectNameFieldName, machiningInfo.ProjectName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectDescriptionFieldName, machiningInfo.ProjectDescription.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcDrawingNameFieldName, machiningInfo.DrawingName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPceAssemblyFieldName, machiningInfo.AssemblyName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPceReferenceFieldName, machiningInfo.PartName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcDesignationFieldName, machiningInfo.MaterialName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPieceKeyDescriptionFieldName, machiningInfo.Description.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcTreatmentNameFieldName, machiningInfo.TreatmentName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcFinishNameFieldName, machiningInfo.FinishName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcComment1FieldName, machiningInfo.Comment1.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcComment2FieldName, machiningInfo.Comment2.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcComment3FieldName, machiningInfo.Comment3.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcComment4FieldName, machiningInfo.Comment4.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcCompanyDataFieldName, machiningInfo.CustomerName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectComment1FieldName, machiningInfo.ProjectComment1.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectComment2FieldName, machiningInfo.ProjectComment2.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectComment3FieldName, machiningInfo.ProjectComment3.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcProjectSourceFieldName, machiningInfo.ProjectSource.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPartSourceFieldName, machiningInfo.PartSource.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPieceKeyPieceDefinitionFieldName, machiningInfo.PhaseName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPieceKeyDocumentFieldName, machiningInfo.JobName.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcPreparationDegreeFieldName, machiningInfo.PreparationDegree.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcExecutionClassFieldName, machiningInfo.ExecutionClass.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcLengthUnitFieldName, machiningInfo.LengthUnit.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcWidthUnitFieldName, machiningInfo.WidthUnit.ToASCII(encoder));
                machinablePart.SetFieldValue(mpcToolNameListFieldName, machiningInfo.ToolNameList.ToASCII(encoder));
                // The nest Id field is set only by instance updates, which pass NestdetId;
                // reference and parent updates leave its stored value as it is.
                if (nedDetId.HasValue)
                {
                    machinablePart.SetFieldValue(mpcNestIdFieldName, nedDetId);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and thrown again, so the callers' own catch blocks report
                // it.
                Log.WriteLog(ex, "Error setting fields value machinable part", "", false);
                throw ex;
            }
        }

        /// <summary>
        /// Allowed Symmetry check status
        /// </summary>
        /// <param name="machiningInfo">PCE contains consumption by dimension</param>
        /// <param name="machinablePart"></param>
        /// <returns>True or False</returns>
        private bool UpdateSolrozoCamMachinablePartParentData(NestPart machiningInfo, IEntity machinablePart)
        {
            bool result = false;
            // Symmetry counts as allowed when either axis allows it. AllowSymXY is not part of
            // this test; it feeds the rotation choice below.
            bool hasSymAuthorized = machiningInfo.AllowSymX || machiningInfo.AllowSymY;

            RotationAuthorization rotationAuthorized = RotationAuthorization.None;

            // The first true flag wins, in this order: any rotation, then a quarter turn, then
            // AllowSymXY as a half turn. Example: AllowRotation90 and AllowSymXY both true give
            // Quarter, and all flags false give None.
            if (machiningInfo.AllowAnyRotation)
            {
                rotationAuthorized = RotationAuthorization.Any;
            }
            else if (machiningInfo.AllowRotation90)
            {
                rotationAuthorized = RotationAuthorization.Quarter;
            }
            else if (machiningInfo.AllowSymXY)
            {
                rotationAuthorized = RotationAuthorization.Half;
            }

            // Both values are written through the non-short-circuit |, so each update runs, and
            // true means at least one of them reported a change.
            return result | UpdateEntityValue(machinablePart, mpcRotationAuthorized, (long)rotationAuthorized) | UpdateEntityValue(machinablePart, mpcAllowSymmetryValue, hasSymAuthorized);
        }

        private bool UpdateSolrozoCamMachinablePartParentGap(NestPart machiningInfo, IEntity machinablePart)
        {
            bool result = false;

            // Each side is updated in turn, and result becomes true if any of the four updates
            // reported a change.
            result |= UpdateEntityValue(machinablePart, mpcGapBottom, machiningInfo.GapBottom);
            result |= UpdateEntityValue(machinablePart, mpcGapTop, machiningInfo.GapTop);
            result |= UpdateEntityValue(machinablePart, mpcGapLeft, machiningInfo.GapLeft);
            result |= UpdateEntityValue(machinablePart, mpcGapRight, machiningInfo.GapRight);

            // The gap is marked specific when any gap changed in this call or when GapType is 2;
            // otherwise the stored flag is kept. result also reports a change of that flag.
            if (result || machiningInfo.GapType == 2)
            {
                result |= UpdateEntityValue(machinablePart, mpcGapSpecificity, true);
            }

            return result;
        }

        /// <summary>
        /// Machinable Partのプレビューをemfファイルに書き出します。
        /// </summary>
        /// <param name="pathEmf"></param>
        /// <param name="actcutRM">Actcut参照</param>
        /// <param name="mpcObject">Machinable Partのエンティティ</param>
        /// <returns></returns>
        private bool PartExportPreviewInternal(string pathEmf, IActcutReferenceManager actcutRM, IEntity mpcObject)
        {
            bool result = false;
            // An old EMF is removed first, so a null entity or a negative Id leaves no file and
            // returns false.
            if (File.Exists(pathEmf))
            {
                File.Delete(pathEmf);
            }
            if (mpcObject != null)
            {
                if (mpcObject.Id >= 0)
                {
                    // The SVG is read beside the EMF with .svg appended, so preview.emf gives
                    // preview.emf.svg. The path is passed by ref, and the returned path is the one
                    // converted and deleted.
                    string svgFile = pathEmf + ".svg";
                    mpcObject.GetFieldValueInFile(pcePreviewFieldName, ref svgFile);
                    SolrozoCamWrapperHelper.SvgToEmf(svgFile, pathEmf);
                    if (File.Exists(svgFile))
                    {
                        // A failed delete of the intermediate SVG is swallowed and does not change
                        // the result; true is returned once the conversion ran without throwing.
                        try
                        {
                            File.Delete(svgFile);
                        }
                        catch
                        {
                        }
                    }
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the callback handed to the drafter's DrawPart and PrepareChanfer. It captures
        /// actcutRM and this class's context. Given a part entity Id, it loads that part entity and
        /// calls SetMachinablePartGeometryAsDefault with both flags false.
        /// </summary>
        private Action<int> modifyPartDelegate(IActcutReferenceManager actcutRM)
        {
            return delegate (int solrozoPceId)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Start modifying preview/picture/processus of part {solrozoPceId}");
                var partDrawn = SolrozoCamHelper.ToContext(isContext.Context).EntityManager.GetEntity(solrozoPceId, pceEntityName);

                bool old = false;
                actcutRM.SetMachinablePartGeometryAsDefault(SolrozoCamHelper.ToContext(isContext.Context), partDrawn, old, old);
            };
        }
    }
}
