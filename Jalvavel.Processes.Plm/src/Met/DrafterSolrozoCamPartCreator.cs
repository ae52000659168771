/*
 * Builds the data a multitool CAM export needs for each nesting detail row, as one part of a
 * partial part-creator class. InitializeRun prepares a run: it loads the nesting detail table when
 * the constructor got none, builds a single workstation parameter getter from that table and
 * attaches the required-parameter handler once. It also creates the per-part dictionaries that
 * RegisterPartResult fills as each part is exported. The Is…ToolingActive checks share one
 * pattern: the workstation option must be enabled, the tooling must be required, and the lazily
 * loaded strict-tolerance tables must not exclude it. BuildCam3D turns a row's planar cam into a
 * Cam3D with project structure and auto marking.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Single;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Constante de nom du parametrage TrueHole pour Plm
        /// </summary>
        public const string TRUE_HOLE_PLM = "TRUE_HOLE_PLM";

        /// <summary>
        /// Nom du créateur de pièce.
        /// </summary>
        public override string Name => "DrafterSolrozoCamPartCreator";

        /// <summary>
        /// Libellé.
        /// </summary>
        public override string Text => "SOLROZO_CAM";

        /// <summary>
        /// Cache behind the ProcessingToolings property, filled at most once per instance from
        /// MefId.
        /// </summary>
        NormeLin.Plm.Production.Processing_Tooling_Table processingToolings;

        private NormeLin.Plm.Production.Processing_Tooling_Table ProcessingToolings
        {
            // The table is loaded only when MefId is positive. Otherwise the property returns
            // null, which IsToolingExcluded treats as "nothing excluded". If the factory returns
            // null, the load is tried again on the next access.
            get
            {
                // Lazy loading
                if (processingToolings == null && MefId > 0)
                {
                    // Tooling Strict depuis ProcessStructure
                    processingToolings = NormeLin.Plm.Production.Processing_Tooling_Factory.GetByMefIdWithTolCor(MefId);
                }

                return processingToolings;
            }
        }
        /// <summary>
        /// Single-entry cache: it holds the table for only one workstation id at a time, the one
        /// stored in grpWstoolRemovedWsId.
        /// </summary>
        private NormeLin.Plm.GrpWstoolRemoved.GrpWstoolRemoved_Table grpWstoolRemovedTable;
        private int grpWstoolRemovedWsId;

        /// <summary>
        /// Reloads whenever the requested id differs from the cached one. Calls with 5, 5, 7, 5
        /// therefore hit the factory three times. For an id of zero or less it loads nothing and
        /// returns whatever table was cached last, which may be null.
        /// </summary>
        private NormeLin.Plm.GrpWstoolRemoved.GrpWstoolRemoved_Table GetGrpWstoolRemoved(int wsId)
        {
            // Lazy loading
            if ((grpWstoolRemovedTable == null || grpWstoolRemovedWsId != wsId) && wsId > 0)
            {
                grpWstoolRemovedTable = NormeLin.Plm.GrpWstoolRemoved.GrpWstoolRemoved_Factory.GetByWsId(wsId);
                grpWstoolRemovedWsId = wsId;
            }

            return grpWstoolRemovedTable;
        }


        // Dictionnaire des usinages qui se remplit au fur et à mesure de l'usinage Solrozo-Cam des ID des pièces
        Dictionary<string, FileCreationMode> fileCreationModes;

        // Dictionnaire des résultats d'exports Solrozo des ID des pièces
        Dictionary<string, Jalvavel.Solrozo.Base.Enums.ExportPartResult> exportResults;

        // Dictionnaire des tools à tuler des pièces
        Dictionary<string, List<RemoteTool>> remoteToolsByPart;

        /// <summary>
        /// Created only when the configured code page is not -1; otherwise it stays null.
        /// </summary>
        ValvoNia.Base.Tools.Encoder encoder;

        Dictionary<int, Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions> autoMarkTypeOptions;

        /// <summary>
        /// Created in the constructor around LoadAutoMarkPartStats, so the full load runs only on
        /// the first read of AutoMarkPartStats and runs at most once.
        /// </summary>
        Lazy<AutoMarkPartStatList> autoMarkPartStats;

        private NormeLin.Plm.Part.AutoMarkPartStatList AutoMarkPartStats => autoMarkPartStats.Value;

        Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions autoMarkOptions;
        private Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions CurrentAutoMarkOptions
        {
            get
            {
                // Deserialized from the company's auto-marking setting on first access and reused
                // afterwards. A null result is deserialized again on the next access.
                if (autoMarkOptions == null)
                {
                    autoMarkOptions = Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions.Deserialize(CurrentCompany.AutoMarkingOptions);
                }

                return autoMarkOptions;
            }
        }


        /// <summary>
        /// Résultats des exceptions de l'action.
        /// </summary>
        public List<Exception> RunExceptions
        {
            get => this.runExceptions;
            internal set => this.runExceptions = value;
        }

        /// <summary>
        /// Nullable so that "not set" stays distinct from an explicit false.
        /// </summary>
        private bool? manageSameGuidsAllowed;
        /// <summary>
        /// Prend en compte la gestion des "Guid" identiques ou pour l'action en cours.
        /// </summary>
        public bool? ManageSameGuidsAllowed
        {
            get => this.manageSameGuidsAllowed;
            set => this.manageSameGuidsAllowed = value;
        }

        NormeLin.Plm.Fabjob.Fabjob_Row fabjobRow;
        NormeLin.Plm.Fabjob.FabjobMetaDataInfo fabjobMetaDataInfo;

        bool wsParamRequiredSubscribed;
        /// <summary>
        /// Defaults to true and gates both true-hole checks; when false, IsTrueHoleActive and
        /// IsTrueHoleSlotActive return false whatever the parameters say.
        /// </summary>
        bool trueHoleAllowed = true;
        List<string> names;

        /// <summary>
        /// Two-level cache of mark-process tools, created eagerly unlike the other dictionaries,
        /// first keyed by an integer and then by mark-process code.
        /// </summary>
        Dictionary<int, Dictionary<Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess, GenericTool>> markProcessTools = new Dictionary<int, Dictionary<Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess, GenericTool>>();

        private System.Collections.Generic.List<int> nestedItemIdList;
        public System.Collections.Generic.List<int> NestedItemIdList
        {
            get { return nestedItemIdList; }
            internal set { nestedItemIdList = value; }
        }

        List<Exception> runExceptions;

        Jalvavel.Solrozo.Base.Model.FileCreationMode mode;
        /// <summary>
        /// Permet d'indiquer le mode de génération.
        /// </summary>
        public Jalvavel.Solrozo.Base.Model.FileCreationMode Mode
        {
            get => this.mode;
            internal set => this.mode = value;
        }

        bool overwrite;
        public bool Overwrite
        {
            get => this.overwrite;
            internal set => this.overwrite = value;
        }

        private string[] nestdetUids;
        public string[] NestdetUids
        {
            get => this.nestdetUids;
            internal set => this.nestdetUids = value;
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public DrafterSolrozoCamPartCreator(int mefId, int nestingId, Nestdet_Table nestdetTable = null, NormeLin.Plm.Fabjob.Fabjob_Row fabjobRow = null) : base(nestdetTable)
        {
            // When nestdetTable is null, the base class holds no table and InitializeRun later
            // loads one through Initialize(NestingId).
            this.NestingId = nestingId;
            this.MefId = mefId;

            // The export encoder is only needed when a specific code page is configured.
            if ((int)Param.CodePage != -1)
            {
                this.encoder = new ExportEncoder();
            }

            this.fabjobRow = fabjobRow;

            // Lazy full load
            autoMarkPartStats = new Lazy<NormeLin.Plm.Part.AutoMarkPartStatList>(LoadAutoMarkPartStats);
        }


        private int nestingId;
        public int NestingId
        {
            get => this.nestingId;
            private set => this.nestingId = value;
        }

        private int mefId;
        public int MefId
        {
            get => this.mefId;
            private set => this.mefId = value;
        }

        /// <summary>
        /// Answers parameter requests from the getter for a single identifier. For
        /// "REQUIRE_AUTO_MULTIPLICITIES" it runs the auto-multiplicity analysis for the workstation
        /// and returns a boxed true when at least one item is in fault. Any other identifier gets
        /// null, meaning no answer. The using block disposes the checker after each request.
        /// </summary>
        private object OnWsParamRequired(object sender, int wsId, string paramIdentifier)
        {
            if (paramIdentifier == "REQUIRE_AUTO_MULTIPLICITIES")
            {
                using (var resolver = new Jalvavel.Processes.Plm.DataChecker.PlateNesting.AutoMultiplicityChecker(SolrozoConstants.AutoMultiplicity.RIGHT_RESOLVE, wsId))
                {
                    resolver.Analyze();
                    return resolver.BradavanWsInFault.Count > 0;
                }
            }

            return null;
        }

        private void AddRunException(Exception ex)
        {
            // The list is created lazily, and InitializeRun sets it back to null, so a null
            // RunExceptions means no exception was recorded in the current run.
            if (RunExceptions == null)
            {
                RunExceptions = new List<Exception>();
            }

            RunExceptions.Add(ex);
        }

        private NormeLin.Plm.WSPARAM.WsParamGetter wsParamGetter;
        public NormeLin.Plm.WSPARAM.WsParamGetter WsParamGetter
        {
            get { return wsParamGetter; }
            private set { wsParamGetter = value; }
        }

        /// <summary>
        /// The order matters: the nesting detail table is loaded before the parameter getter so
        /// that the getter can be built from its WsParamTable. The getter is created only once and
        /// reused by later runs. The subscription flag keeps the handler from being attached twice,
        /// which would run the multiplicity analysis twice per request.
        /// </summary>
        private void InitializeRun()
        {
            this.NbProcessed = 0;

            if (this.NestdetTable == null)
            {
                this.Initialize(this.NestingId);
            }

            if (this.WsParamGetter == null)
            {
                if (this.NestdetTable != null)
                {
                    this.WsParamGetter = new NormeLin.Plm.WSPARAM.WsParamGetter(this.NestdetTable.WsParamTable);
                }
                else
                {
                    this.WsParamGetter = new NormeLin.Plm.WSPARAM.WsParamGetter();
                }
            }

            if (!this.wsParamRequiredSubscribed)
            {
                this.WsParamGetter.WsParamRequired += this.OnWsParamRequired;
                this.wsParamRequiredSubscribed = true;
            }

            this.RunExceptions = null;

            // Initialisation des dictionnaires
            if (this.fileCreationModes == null)
            {
                this.fileCreationModes = new Dictionary<string, FileCreationMode>();
            }

            if (this.exportResults == null)
            {
                this.exportResults = new Dictionary<string, Jalvavel.Solrozo.Base.Enums.ExportPartResult>();
            }

            if (this.remoteToolsByPart == null)
            {
                this.remoteToolsByPart = new Dictionary<string, List<RemoteTool>>();
            }

            // Cleared so that the fabjob metadata is worked out again for each run.
            this.fabjobMetaDataInfo = null;
        }

        private string BuildProgressText()
        {
            // Four slots are filled: the translated label, the lowercased "launched" word, the
            // processed count and the total.
            return string.Format(Traduction.TradWord("{0} {1} {2}/{3}"), Traduction.TradWord("SOLROZO_CAM"), Traduction.TradWord("_LAUNCHED").ToLower(), this.NbProcessed, this.NbTotal);
        }

        private void RegisterPartResult(string multitoolsPartId, string partId, Jalvavel.Solrozo.Base.Enums.ExportPartResult exportResult, List<RemoteTool> remoteTools)
        {
            // Progress is reported with the count from before this part, so the first registered
            // part shows 0/N and the counter becomes 1 only afterwards.
            int nbProcessed = this.NbProcessed;

            this.OnProgressChanged(-1, this.BuildProgressText());

            this.NbProcessed = nbProcessed + 1;

            // The export result is stored per multitools part id, and a later call for the same id
            // replaces a different earlier result. Remove followed by Add has the same effect as
            // assigning through the indexer.
            if (this.exportResults.ContainsKey(multitoolsPartId))
            {
                Jalvavel.Solrozo.Base.Enums.ExportPartResult storedFileCreationMode;
                this.exportResults.TryGetValue(multitoolsPartId, out storedFileCreationMode);
                if (storedFileCreationMode != exportResult)
                {
                    this.exportResults.Remove(multitoolsPartId);
                    this.exportResults.Add(multitoolsPartId, exportResult);
                }
            }
            else
            {
                this.exportResults.Add(multitoolsPartId, exportResult);
            }

            if (this.remoteToolsByPart.ContainsKey(multitoolsPartId))
            {
                List<RemoteTool> storedRemoteTools;

                this.remoteToolsByPart.TryGetValue(multitoolsPartId, out storedRemoteTools);
                // An existing tool list is replaced only when both the stored and the new list are
                // non-null and differ as sets. Stored [A, B] with new [B, A] stays as it is, while
                // new [A] replaces it. A null list on either side leaves the stored entry
                // untouched.
                if (storedRemoteTools != null && remoteTools != null)
                {
                    if (storedRemoteTools.Except(remoteTools).Any() || remoteTools.Except(storedRemoteTools).Any())
                    {
                        this.remoteToolsByPart.Remove(multitoolsPartId);
                        this.remoteToolsByPart.Add(multitoolsPartId, remoteTools);
                    }
                }
            }
            else
            {
                // A first registration stores the list even when it is null.
                this.remoteToolsByPart.Add(multitoolsPartId, remoteTools);
            }
        }



        private bool IsMarkingToolingActive(int wsId, Nestdet_Row nestdetRow, Cam3D cam3d, Dictionary<ToolingType, List<ValvoNia.Base.Enums.Usinage>> presenceTools)
        {
            // Marking is active only when all three conditions hold: marking is enabled on the
            // workstation, the marking tooling is required, and strict tolerance does not exclude
            // it. The other tooling checks below follow the same sequence.
            if (WsParamGetter.IsMarkingEnabled(wsId))
            {
                var isManuallyEditManual = IsToolingRequired(ToolingType.MULTITOOLS_MARKING, cam3d, presenceTools);

                if (isManuallyEditManual)
                {
                    return !IsToolingExcluded(wsId, Usinage_Maitre.Marquage, nestdetRow);
                }
            }

            return false;
        }
        private bool IsAutoMarkingEnabled(int wsId)
        {
            return WsParamGetter.IsAutoMarkingEnabled(wsId);
        }

        public bool IsAutoMarkingCatalogPartEnabled(int wsId)
        {
            return WsParamGetter.IsAutoMarkingCatalogPartEnabled(wsId);
        }

        private bool IsNestPointingEnabled(int wsId)
        {
            return WsParamGetter.IsNestPointingEnabled(wsId);
        }

        private bool IsManualDrillingToolingActive(int wsId, Nestdet_Row nestdetRow, Cam3D cam3d, Dictionary<ToolingType, List<ValvoNia.Base.Enums.Usinage>> presenceTools)
        {
            if (WsParamGetter.IsDrillingEnabled(wsId))
            {
                var isManuallyEditDmanual = IsToolingRequired(ToolingType.MULTITOOLS_MANUAL_DRILLING, cam3d, presenceTools);

                if (isManuallyEditDmanual)
                {
                    return !IsToolingExcluded(wsId, Usinage_Maitre.D_MANUEL, nestdetRow);
                }
            }

            return false;
        }

        private bool IsScribingToolingActive(int wsId, Nestdet_Row nestdetRow, Cam3D cam3d)
        {
            if (WsParamGetter.IsScribingEnabled(wsId))
            {
                var isEditScoring = IsToolingRequired(ToolingType.MULTITOOLS_SCRIBING, cam3d);

                if (isEditScoring)
                {
                    return !IsToolingExcluded(wsId, Usinage_Maitre.Scribing, nestdetRow);
                }
            }

            return false;
        }

        private bool IsChamferToolingActive(int wsId, Nestdet_Row nestdetRow, Cam3D cam3d)
        {
            if (WsParamGetter.IsChamferEnabled(wsId))
            {
                var isEditChamfer = IsToolingRequired(ToolingType.MULTITOOLS_CHAMFER, cam3d);

                if (isEditChamfer)
                {
                    return !IsToolingExcluded(wsId, Usinage_Maitre.Chanfrein, nestdetRow);
                }
            }

            return false;
        }

        /// <summary>
        /// With a presence dictionary, the result depends only on it: true when the dictionary has
        /// no entry for the tooling type. Without one, every part's toolings in cam3d are scanned
        /// for one of that type, and a hit is logged. When both are null the result is false.
        /// </summary>
        private bool IsToolingRequired(ToolingType toolingType, Cam3D cam3d, Dictionary<ToolingType, List<ValvoNia.Base.Enums.Usinage>> buildings = null)
        {
            bool flag = default;

            if (buildings != null)
            {
                flag = !buildings.ContainsKey(toolingType);
            }
            else if (cam3d != null)
            {
                // Any is true as soon as one part contains at least one tooling of the requested
                // type.
                flag = cam3d.Toolings.Parts.Any(toolings => toolings.FirstOrDefault(tooling => tooling.ToolingType == toolingType) != null);
                if (flag)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"le tooling {toolingType} est requis.");
                }
            }

            return flag;
        }

        /// <summary>
        /// Exclusion is checked only when the strict processing-tooling table is loaded and not
        /// empty and a row is given; every other case returns false. A match in the per-part strict
        /// table wins first; otherwise the group-level removed-tool table decides.
        /// </summary>
        private bool IsToolingExcluded(int wsId, Usinage_Maitre tooling, Nestdet_Row nestdetRow)
        {
            //TOLERANCE STRICTE
            if (ProcessingToolings != null)
            {
                if (ProcessingToolings.Count > 0)
                {
                    if (nestdetRow != null)
                    {
                        string tolrek = " AND ";
                        // The sub-machining codes of the master machining are joined into one LIKE
                        // pattern. Codes X and Y give '%X AND Y%', so a row matches only if
                        // SUBUSINAGE_IDS_STRICT contains that exact joined text.
                        string subUsis = string.Join(tolrek, ValvoNia.Base.Usinage.lib_soususi[(int)tooling].Select(subTooling => subTooling.Correspondance));
                        // In this filter USINAGE_ID is compared with the workstation id.
                        string criteria = string.Format("PCE_ID == {0} AND USINAGE_ID == {1} AND SUBUSINAGE_IDS_STRICT LIKE '%{2}%'", nestdetRow.PCE_ID.ToInt32(0), wsId, subUsis);
                        if (ProcessingToolings.SelectDataRows(criteria).Length != 0)
                        {
                            return true;
                        }

                        // In this group filter USINAGE_ID is compared with the numeric value of
                        // the master machining, and the table used is the one cached for this
                        // workstation.
                        criteria = string.Format("GRP_ID == {0} AND USINAGE_ID == {1}", nestdetRow.GRP_ID.ToInt32(0), (int)tooling);
                        return GetGrpWstoolRemoved(wsId).SelectDataRows(criteria).Any();
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Identifie la presence de "true hole" pour un WsParamGetter
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private bool IsTrueHoleActive(int wsId, string traverse)
        {
            // TRUE_HOLE_PLM is passed as the parameter name, so the true-hole parameter set by
            // this constant decides the result.
            return this.trueHoleAllowed && this.WsParamGetter.IsTrueHoleEnabled(wsId, traverse, TRUE_HOLE_PLM);
        }

        private bool IsTrueHoleSlotActive(int wsId, string traverse)
        {
            // The slot option is considered only after the general true-hole check, so disabling
            // true holes also disables slots.
            return this.IsTrueHoleActive(wsId, traverse) && this.WsParamGetter.IsTrueHoleSlotEnabled(wsId, traverse);
        }

        private bool IsRemoveNormalDrillAllowed(int wsId)
        {
            return WsParamGetter.IsOptionRemoveNormalDrillAllowed(wsId);
        }

        private bool IsMillStrictToolDiameter(int wsId, string solrozo)
        {
            return WsParamGetter.IsMillStrictToolDiameter(wsId, solrozo);
        }

        private bool IsMillingToolingActive(int wsId, Nestdet_Row nestdetRow, Cam3D cam3d)
        {
            if (WsParamGetter.IsMillingEnabled(wsId))
            {
                var isEditMilling = IsToolingRequired(ToolingType.MULTITOOLS_MILLING, cam3d);

                if (isEditMilling)
                {
                    return !IsToolingExcluded(wsId, Usinage_Maitre.Fraisage, nestdetRow);
                }
            }

            return false;
        }

        private Cam3D BuildCam3D(Nestdet_Row nestdetRow, ProjectStructure projectStructure)
        {
            PartMarking partMarking = null;
            Cam3D cam3d = null;

            CCam cam = nestdetRow.GetManager().Cam;
            bool camRebuilt = false;

            // A cam type of 0 makes the row rebuild its cam. The rebuilt cam is marked so that
            // only a cam created here is released at the end, never the manager's own cam.
            if (cam.type == 0)
            {
                // Rebuild cam if necessary
                cam = nestdetRow.BuildCam();
                camRebuilt = true;
            }

            if (cam == null)
            {
                // This throw and the one for empty text below leave the method before any
                // conversion or release takes place.
                throw new Exception("BuildCam3D - Erreur d'usager - cam null");
            }

            string camText = (cam.ToString().Clone()) as string;
            if (string.IsNullOrWhiteSpace(camText))
            {
                throw new Exception("BuildCam3D - Erreur d'usager - le cam du nestdet est vide");
            }

            // The cam text is parsed into a separate CCam, so the conversion works on this copy
            // rather than on the cam held by the row's manager.
            CCam planarFormatCam = new CCam();
            planarFormatCam.Lire(camText);

            FlatStdConverterParams ofFlatStdConverterParam = FlatStdConverterParams.FromParams();

            FlatStdConverter flatStdConverter = new FlatStdConverter(ofFlatStdConverterParam);
            // The same planarFormatCam object is then passed to ToCam3D, so the Cam3D is built
            // from that object after TryConvert has run on it.
            if (flatStdConverter.TryConvert(planarFormatCam, ConvertMode.PlateToFlatStd))
            {
                cam3d = CamConverter.ToCam3D(planarFormatCam);

                // The Cam3D gets its own ProjectStructure built from the one passed in.
                cam3d.ProjectStructure = new ProjectStructure(projectStructure);

                // Only the first part of the project structure is refreshed and asked for its
                // automatic marking.
                ValvoNia.Cad.Cam3D.ProjectStructure.Part firstPart = cam3d.ProjectStructure.Parts.GetFirst();
                firstPart.UpdateGraphics();
                partMarking = firstPart.GetAutoMark();

                if (partMarking != null)
                {
                    try
                    {
                        this.AddMarking(partMarking, cam3d, nestdetRow);
                    }
                    catch
                    {
                        // A marking failure does not stop the build: the error is OR-ed into the
                        // row's existing error flags, keeping earlier flags, and the Cam3D is
                        // still returned.
                        nestdetRow.NED_ERR = nestdetRow.NED_ERR.ToEnumType<NestdetError>() | NestdetError.SPECIFIC_MARK_ERROR;
                    }
                }
            }
            else
            {
                // When conversion fails, only a log entry is written and the method returns null,
                // so callers must check the result.
                OnLog(LogEventType.Error, "GENERIC_ERROR", "");
            }

            // The copy, and the cam when it was rebuilt here, are released after the conversion,
            // whether it succeeded or failed.
            if (planarFormatCam != null)
            {
                planarFormatCam.Libere();
            }

            planarFormatCam = null;

            if (cam != null && camRebuilt)
            {
                cam.Libere();
            }

            cam = null;

            return cam3d;
        }
    }
}
